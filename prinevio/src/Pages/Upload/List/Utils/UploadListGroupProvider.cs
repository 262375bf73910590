/*
 * Groups timeline cells by month: each cell's Date becomes the full month name and four-digit
 * year, first letter capitalized, so same-month cells share a key.
 */
using NormeZo.Utils.Extensions.Strings;
using prinevio.Sources.Pages.Component.Timeline.Data;
using prinevio.Sources.Utils;

namespace prinevio.Sources.Pages.Upload.List.Utils
{
    public class UploadListGroupProvider : IGroupProvider<TimelineCellViewData>
    {
        public string GetGroup(TimelineCellViewData obj)
        {
            return string.Format("{0:MMMMM yyyy}", obj.Date).CapitalizeFirst();
        }
    }
}
