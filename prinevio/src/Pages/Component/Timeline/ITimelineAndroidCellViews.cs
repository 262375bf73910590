using NormeZo.Commons.Components.ZaltevanNativeListView;

namespace prinevio.Sources.Pages.Component.Timeline
{
    /// <summary>
    /// The timeline cell views as the Android list asks for them.
    /// </summary>
    public interface ITimelineAndroidCellViews : ITimelineCellViews, IZaltevanNativeListViewAndroidCellViews
    {
    }
}
