using System;
using System.Collections.Generic;

namespace NormeZo.Commons.Components.ZaltevanListView
{
    /// <summary>
    /// Rows of a ZaltevanListView, by section; OnAllDataHasChanged tells the list to reload.
    /// </summary>
    public interface IZaltevanListViewData
    {
        event Action OnAllDataHasChanged;

        /// <summary>
        /// The first section shows no header row.
        /// </summary>
        bool HiddenFirstSection { get; }

        /// <summary>
        /// Null for a list without sections, whose rows are ItemsInSection(0).
        /// </summary>
        IList<IZaltevanListViewDataSection> Sections();

        IList<IZaltevanListViewDataItem> ItemsInSection(int sectionIndex);
    }
}
