using System;
using System.Collections.Generic;
using NormeZo.Commons.Components.ZaltevanNativeListView.Utils;

namespace NormeZo.Commons.Components.ZaltevanNativeListView
{
    /// <summary>
    /// Rows of a ZaltevanNativeListView, by section; the events tell the list to reload, refresh
    /// its visible cells or apply one row operation.
    /// </summary>
    public interface IZaltevanNativeListViewData
    {
        event Action OnAllDataHasChanged;

        event Action OnRefreshAllCellsVisibleRequested;

        event Action<ZaltevanNativeListViewCellItemOperation, bool> OnCellItemOperationRequested;

        bool HiddenFirstSection { get; }

        /// <summary>
        /// Null for a list without sections, whose rows are ItemsInSection(0).
        /// </summary>
        IList<IZaltevanNativeListViewDataSection> Sections();

        IList<IZaltevanNativeListViewDataItem> ItemsInSection(int sectionIndex);

        List<string> SideIndexSections();

        int SectionIndexForSideIndexSection(string indexItemTitle, int indexItemPosition);

        int RowIndexForSideIndexSection(string indexItemTitle, int indexItemPosition);
    }
}
