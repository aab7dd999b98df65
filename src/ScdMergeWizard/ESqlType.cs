/*
 * A two-value enum choosing between Merge and InsertUpdateDelete.
 */
namespace ScdMergeWizard
{
    public enum ESqlType
    {
        /// <summary>
        /// As the first member, this is 0, so defaults mean Merge.
        /// </summary>
        Merge,

        InsertUpdateDelete
    }
}
