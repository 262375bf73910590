namespace NormeZo.Commons.Components.ZaltevanListView
{
    /// <summary>
    /// Android cells: each call returns the view of a row, reusing convertView when it is given.
    /// </summary>
    public interface IZaltevanListViewAndroidCellViews : IZaltevanListViewCellViews
    {
        object GetCellView(IZaltevanListViewDataItem item, object convertView);

        object GetSectionView(IZaltevanListViewDataSection section, int sectionNumber, object convertView);
    }
}
