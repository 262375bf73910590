namespace NormeZo.Commons.Components.ZaltevanNativeListView
{
    /// <summary>
    /// Scrolls a ZaltevanNativeListView can be asked for.
    /// </summary>
    public enum ZaltevanNativeListViewScrollType
    {
        Top,
    }
}
