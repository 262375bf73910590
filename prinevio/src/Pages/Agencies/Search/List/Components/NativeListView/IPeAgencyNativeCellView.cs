/*
 * Contract for building Android native list cells and section headers for agency results; its
 * parameters and results are object, so no platform view types appear here.
 */
using System.Collections.Generic;

namespace prinevio.Sources.Pages.Agencies.Search.List.Components.NativeListView
{
    public interface IPeAgencyNativeCellView
    {
        object AndroidGetCellView(object item, object convertView);

        object AndroidGetSectionView(
            string sectionKey, 
            List<object> items, 
            int position, 
            object convertView
        );
    }
}
