/*
 * Cell views for a timeline list, with a settable callback that receives the selected cell's data.
 */
using prinevio.Sources.Pages.Component.Timeline.Data;
using System;
using NormeZo.Commons.Components.ZaltevanNativeListView;

namespace prinevio.Sources.Pages.Component.Timeline
{
    public interface ITimelineCellViews : IZaltevanNativeListViewCellViews
    {
        Action<TimelineCellViewData> Selected { get; set; }
    }
}
