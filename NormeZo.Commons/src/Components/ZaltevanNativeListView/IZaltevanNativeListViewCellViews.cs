namespace NormeZo.Commons.Components.ZaltevanNativeListView
{
    /// <summary>
    /// Makes the platform cells of a ZaltevanNativeListView; each platform has its own interface
    /// (IZaltevanNativeListViewAndroidCellViews, IZaltevanNativeListViewIphoneCellViews).
    /// </summary>
    public interface IZaltevanNativeListViewCellViews
    {
    }
}
