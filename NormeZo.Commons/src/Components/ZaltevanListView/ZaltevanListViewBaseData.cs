using System;
using System.Collections.Generic;

namespace NormeZo.Commons.Components.ZaltevanListView
{
    /// <summary>
    /// Base of the list data sources: a subclass gives the rows and calls NotifyAllDataHasChanged
    /// when they change.
    /// </summary>
    public abstract class ZaltevanListViewBaseData : IZaltevanListViewData
    {
        public event Action OnAllDataHasChanged = () => { };

        public virtual bool HiddenFirstSection => false;

        protected void NotifyAllDataHasChanged()
        {
            OnAllDataHasChanged();
        }

        public abstract IList<IZaltevanListViewDataItem> ItemsInSection(int sectionIndex);

        public virtual IList<IZaltevanListViewDataSection> Sections() => null;

        /// <summary>
        /// Titles of a side index, null when the list has none.
        /// </summary>
        public virtual List<string> SideIndexSections() => null;

        /// <summary>
        /// -1 when the side index entry maps to no section.
        /// </summary>
        public virtual int SectionIndexForSideIndexSection(string indexItemTitle, int indexItemPosition) => -1;
    }
}
