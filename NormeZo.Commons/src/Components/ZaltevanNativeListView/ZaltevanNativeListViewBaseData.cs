/*
 * Base class for list data sources. Subclasses must supply ItemsInSection and may override the
 * section, side-index and HiddenFirstSection members, whose defaults are null, -1 or false.
 * Changes are announced through three events, each starting with an empty handler: a whole-data
 * change, a refresh of visible cells, and a single cell operation with an animation flag.
 */
using System;
using System.Collections.Generic;
using NormeZo.Commons.Components.ZaltevanNativeListView.Utils;

namespace NormeZo.Commons.Components.ZaltevanNativeListView
{
	public abstract class ZaltevanNativeListViewBaseData : IZaltevanNativeListViewData
	{
		public event Action OnAllDataHasChanged = () => { };
		public event Action OnRefreshAllCellsVisibleRequested = () => { };

		public virtual bool HiddenFirstSection => false;

		/// <summary>
		/// Protected, so only a subclass can announce a full data change.
		/// </summary>
		protected void NotifyAllDataHasChanged()
        {
			OnAllDataHasChanged();
		}

        public void RequestAllVisibleCellsRefresh()
		{
			OnRefreshAllCellsVisibleRequested();
		}

		public event Action<ZaltevanNativeListViewCellItemOperation, bool> OnCellItemOperationRequested = (e, n) => { };
		/// <summary>
		/// Passes the operation to subscribers as is; nothing here checks its section or row.
		/// </summary>
		protected void RequestCellItemOperation(ZaltevanNativeListViewCellItemOperation operation, bool animated)
		{
			OnCellItemOperationRequested(operation, animated);
		}

		public abstract IList<IZaltevanNativeListViewDataItem> ItemsInSection(int sectionIndex);
		public virtual IList<IZaltevanNativeListViewDataSection> Sections() => null;
        public virtual List<string> SideIndexSections() => null;
		public virtual int SectionIndexForSideIndexSection(string indexItemTitle, int indexItemPosition) => -1;
		public virtual int RowIndexForSideIndexSection(string indexItemTitle, int indexItemPosition) => -1;
	}
}
