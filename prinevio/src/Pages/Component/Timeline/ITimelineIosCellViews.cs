using NormeZo.Commons.Components.ZaltevanNativeListView;

namespace prinevio.Sources.Pages.Component.Timeline
{
    /// <summary>
    /// The timeline cell views as the iOS list asks for them.
    /// </summary>
    public interface ITimelineIosCellViews : ITimelineCellViews, IZaltevanNativeListViewIphoneCellViews
    {
    }
}
