/*
 * Lists what happens to target records missing from the source: update DateTo, delete them, or do
 * nothing.
 */
namespace MergeWizard.Query
{
	public enum ERecordsOnTargetNotFoundOnSourceMode
	{
		UpdateDateTo,
		PhysicallyDelete,
		DoNothing
	}
}
