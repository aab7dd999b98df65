/*
 * Lists the choices for the first record's start date: current time, minimum date, null or a
 * custom date.
 */
namespace MergeWizard.Query
{
	public enum EDateFromMode
	{
		CurrentDateTime,
		MinDateTime,
		Null,
		Custom
	}
}
