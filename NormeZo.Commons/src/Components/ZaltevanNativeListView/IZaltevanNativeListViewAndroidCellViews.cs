namespace NormeZo.Commons.Components.ZaltevanNativeListView
{
    /// <summary>
    /// Android cells: each call returns an Android view, reusing convertView when it is given.
    /// </summary>
    public interface IZaltevanNativeListViewAndroidCellViews : IZaltevanNativeListViewCellViews
    {
        object GetCellView(IZaltevanNativeListViewDataItem item, object convertView);

        object GetSectionView(IZaltevanNativeListViewDataSection section, int sectionNumber, object convertView);
    }
}
