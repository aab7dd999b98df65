/*
 * Lists the roles a transformation grid combo item can take: BusinessKey, Scd1, Scd2, DateFrom or
 * DateTo.
 */
namespace MergeWizard
{
	public enum ETransformationGridComboItemType
	{
		BusinessKey,
		Scd1,
		Scd2,
		DateFrom,
		DateTo
	}
}
