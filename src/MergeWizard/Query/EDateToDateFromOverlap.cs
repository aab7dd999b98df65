/*
 * Lists the ways an end date can be set against a start date: equal, or one day apart in either
 * direction.
 */
namespace MergeWizard.Query
{
	public enum EDateToDateFromOverlap
	{
		DateToEqualsDateFrom,
		DateToEqualsDateFromMinusOneDay,
		DateFromEqualsDateToPlusOneDay
	}
}
