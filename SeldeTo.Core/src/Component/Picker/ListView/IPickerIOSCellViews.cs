/*
 * Adds to the shared picker cell views the members an iOS table needs for section headers and
 * cells. The table view and cells are typed as object, so this interface names no platform types.
 */
namespace SeldeTo.Core.Component.Picker.ListView
{
    using NormeZo.Commons.Components.ZaltevanListView;

    /// <summary>
    /// Picker cell views made by the iOS platform, found through DependencyService.
    /// </summary>
    public interface IPickerIOSCellViews : IPickerCellViews
    {
        object GetSectionView(IZaltevanListViewDataSection section, int sectionNumber);

        object GetSectionHeaderView(IZaltevanListViewDataSection section, int sectionNumber, object tableView);

        /// <summary>
        /// Heights come in two overloads: an int one, and a float one that also receives the
        /// section or the row.
        /// </summary>
        int GetSectionViewHeight(int sectionNumber);

        float GetSectionViewHeight(IZaltevanListViewDataSection section, int sectionNumber);

        object GetCell(IZaltevanListViewDataItem item, object tableView);

        void UpdateCell(object cell, IZaltevanListViewDataItem item);

        int GetCellHeight(IZaltevanListViewDataItem item);

        float GetCellHeight(IZaltevanListViewDataItem item, int row);
    }
}
