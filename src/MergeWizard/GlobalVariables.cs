/*
 * Holds one process-wide QueryOptions instance, the object Program's property grid edits.
 */
using MergeWizard.Query;

namespace MergeWizard
{
	public static class GlobalVariables
	{
		public static QueryOptions QueryOptions = new QueryOptions();
	}
}
