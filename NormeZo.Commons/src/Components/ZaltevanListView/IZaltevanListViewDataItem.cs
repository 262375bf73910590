namespace NormeZo.Commons.Components.ZaltevanListView
{
    /// <summary>
    /// One row; Type tells the cell views which cell to use.
    /// </summary>
    public interface IZaltevanListViewDataItem
    {
        string Id { get; }

        int Type { get; }
    }
}
