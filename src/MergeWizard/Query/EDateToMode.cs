/*
 * Lists the choices for the end date: maximum date, null or a custom date.
 */
namespace MergeWizard.Query
{
	public enum EDateToMode
	{
		MaxDateTime,
		Null,
		Custom
	}
}
