/*
 * Supplies a native list view with timeline cells grouped into titled sections. The backing
 * collection of groupings is swapped as a whole on the main thread. Sections and ItemsInSection
 * read that collection by index. RefreshItem finds an item's section and row by its id and asks
 * the base class to refresh that one cell.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using NormeZo.CrossDevice;
using NormeZo.Commons.Components.ZaltevanNativeListView;
using NormeZo.Commons.Components.ZaltevanNativeListView.Impl;
using NormeZo.Commons.Components.ZaltevanNativeListView.Utils;
using NormeZo.Utils.Linq;

namespace prinevio.Sources.Pages.Component.Timeline.Data
{
    public class TimelineListViewData : ZaltevanNativeListViewBaseData
    {
        ObservableCollection<Grouping<ZaltevanNativeListViewDataSection, TimelineCellViewData>> _items;

        public TimelineListViewData()
        {
            _items = new ObservableCollection<Grouping<ZaltevanNativeListViewDataSection, TimelineCellViewData>>();
        }

        public void BuildWithNewItems(ObservableCollection<Grouping<ZaltevanNativeListViewDataSection, TimelineCellViewData>> itemsList)
        {
            MainThread.Invoke(() =>
            {
                // The old collection is cleared before the reference is replaced, so any other
                // holder of it sees it emptied. The new list is used by reference, and all the
                // data is then reported as changed.
                _items.Clear();
                _items = itemsList;
                NotifyAllDataHasChanged();
            });
        }

        public void RefreshItem(IZaltevanNativeListViewDataItem item)
        {
            var position = GetItemPosition(item.Id);
            // Both indices are -1 when no section matched. A section that matched but lacks the
            // item gives a row of -1 from IndexOf, which is also skipped.
            if (position.Item1 != -1 && position.Item2 != -1)
            {
                RefreshItem(position.Item1, position.Item2);
            }
        }

        void RefreshItem(int section, int row)
        {
            RequestCellItemOperation(ZaltevanNativeListViewCellItemOperation.RefreshOperation(section, row, null), true);
        }

        public int NbItems
        {
            get
            {
                if(_items == null)
                    return 0;
                
                return _items.Count;
            }
        }

        public override IList<IZaltevanNativeListViewDataSection> Sections()
        {
            var selectSection = _items.Select(groupedCellItem => groupedCellItem.Key);

            return selectSection.ToList<IZaltevanNativeListViewDataSection>();
        }

        public override IList<IZaltevanNativeListViewDataItem> ItemsInSection(int sectionIndex)
        {
            // An index at or past the section count gives an empty list instead of throwing.
            return sectionIndex < _items.Count() ? _items[sectionIndex].OfType<IZaltevanNativeListViewDataItem>().ToList() : new List<IZaltevanNativeListViewDataItem>();
        }

        Tuple<int, int> GetItemPosition(string itemId)
        {
            // First finds the key of the first section containing the id, then walks the sections
            // again, matching by title. Sections with the same title therefore resolve to the
            // first of them, and a section with a null key matches whatever id is sought. Example:
            // an id held by the second section gives (1, row), unless the first section has a null
            // key, which gives (0, -1) when that section lacks the id.
            IZaltevanNativeListViewDataSection sectionMatchId = _items
                .Where(groupedCellItems => groupedCellItems.FirstOrDefault(it => it.Id.Equals(itemId))  != null)
                .Select(groupedCellItems => groupedCellItems.Key).FirstOrDefault();
            String titleSection = sectionMatchId != null ? sectionMatchId.Title : String.Empty;
            int sectionPosition = 0;
            
            foreach (var itemList in _items)
            {
                if (itemList.Key == null || itemList.Key.Title.Equals(titleSection))
                {
                    int itemPosition = itemList.IndexOf(itemList.FirstOrDefault(it => it.Id.Equals(itemId)));

                    return new Tuple<int, int>(sectionPosition, itemPosition);
                }
                sectionPosition += 1;
            }
            
            return new Tuple<int, int>(-1, -1);
        }
    }
}
