/*
 * Interface the iOS side of a ZaltevanNativeListView uses to build section headers and cells and
 * to report their heights. tableView and cell are passed as object, so the interface names no iOS
 * type.
 */
namespace NormeZo.Commons.Components.ZaltevanNativeListView
{
    /// <summary>
    /// iOS cells of a table view, with their heights.
    /// </summary>
    public interface IZaltevanNativeListViewIphoneCellViews : IZaltevanNativeListViewCellViews
    {
        object GetSectionHeaderView(IZaltevanNativeListViewDataSection section, int sectionNumber, object tableView);

        int GetSectionViewHeight(int sectionNumber);

        object GetCell(IZaltevanNativeListViewDataItem item, object tableView);

        void UpdateCell(object cell, IZaltevanNativeListViewDataItem item);

        /// <summary>
        /// Height of one item's cell, given as an int.
        /// </summary>
        int GetCellHeight(IZaltevanNativeListViewDataItem item);
    }
}
