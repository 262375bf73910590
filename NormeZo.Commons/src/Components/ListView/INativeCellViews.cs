using System;
using System.Collections.Generic;

namespace NormeZo.Commons.Components.ListView
{
    /// <summary>
    /// Platform cells of a native ZaltevanListView: Android views (reusing convertView) and iPhone
    /// table cells with their heights. ItemClick reports a tapped item.
    /// </summary>
    public interface INativeCellViews
    {
        event Action<object> ItemClick;

        event Action HeaderCloseClick;

        bool isEmptyAndroidItemClick();

        object AndroidGetHeaderView();

        object AndroidGetCellView(object item, object convertView);

        object AndroidGetSectionView(string sectionKey, List<object> items, int position, object convertView);

        object IphoneGetSectionView(string sectionKey, List<object> items, int section);

        int IphoneGetSectionViewHeight(int section);

        object IphoneGetCell(object item, object tableView);

        void IphoneUpdateCell(object cell, object item);

        int IphoneGetCellHeight(object item);
    }
}
