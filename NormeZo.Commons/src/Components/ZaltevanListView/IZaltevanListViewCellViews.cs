namespace NormeZo.Commons.Components.ZaltevanListView
{
    /// <summary>
    /// Makes the cells of a ZaltevanListView fed by Data; each platform has its own interface
    /// (IZaltevanListViewAndroidCellViews on Android).
    /// </summary>
    public interface IZaltevanListViewCellViews
    {
    }
}
