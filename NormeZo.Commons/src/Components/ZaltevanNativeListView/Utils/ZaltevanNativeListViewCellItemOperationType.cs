/*
 * Four kinds of operation on a list view cell item.
 */
namespace NormeZo.Commons.Components.ZaltevanNativeListView.Utils
{
    public enum ZaltevanNativeListViewCellItemOperationType
    {
        Insert,
        Refresh,
        Update,
        Delete,
    }
}
