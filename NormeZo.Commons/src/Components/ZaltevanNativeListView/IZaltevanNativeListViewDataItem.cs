namespace NormeZo.Commons.Components.ZaltevanNativeListView
{
    /// <summary>
    /// One row; Type tells the cell views which cell to use.
    /// </summary>
    public interface IZaltevanNativeListViewDataItem
    {
        string Id { get; }

        int Type { get; }
    }
}
