/*
 * Groups picker items into titled sections, plus an optional side index, for a sectioned list
 * view. Build clears both collections, wraps each source item in a view model flagged when it
 * equals the selected item, and files it under the section title the indexer returns. Sections are
 * created in order of first appearance. Each new section also registers its side-index title,
 * which SectionIndexForSideIndexSection later resolves back to a section position. The query
 * methods read only what the last Build left, so Build must run first.
 */
using NormeZo.Commons.Utils;
using System;
using System.Collections.Generic;
using System.Linq;
using NormeZo.Commons.Components.ZaltevanListView;
using NormeZo.Commons.Components.ZaltevanListView.Impl;

namespace SeldeTo.Core.Component.Picker.ListView.DataProviders
{
    public class PickerListViewGroupedDataProvider : PickerListViewBaseDataProvider
    {
        private readonly Index.IPickerDataIndexer _dataIndexer;
        private readonly bool _hasSideIndex;
        private readonly bool _hasHiddenFirstSection;
        private readonly List<Grouping<IZaltevanListViewDataSection, IPickerViewDataItem>> _groupedData;
        /// <summary>
        /// Keys are side-index titles and values are the section titles they jump to; only the item
        /// that creates a section adds an entry.
        /// </summary>
        private readonly Dictionary<string, string> _sectionForSideIndexSections;

        public PickerListViewGroupedDataProvider(Index.IPickerDataIndexer dataIndexer, bool hasSideIndex, bool hasHiddenFirstSection)
        {
            _dataIndexer = dataIndexer;
            _hasSideIndex = hasSideIndex;
            _hasHiddenFirstSection = hasHiddenFirstSection;
            _groupedData = new List<Grouping<IZaltevanListViewDataSection, IPickerViewDataItem>>();
            _sectionForSideIndexSections = new Dictionary<string, string>();
        }

        public override bool HiddenFirstSection
        {
            get { return _hasHiddenFirstSection; }
        }

        public override void Build(System.Collections.IList sourceList, Func<object, string> converter, object selectedItem = null)
        {
            // Clearing both collections first makes each Build replace the previous result rather
            // than extend it.
            _groupedData.Clear();
            _sectionForSideIndexSections.Clear();

            foreach (var item in sourceList)
            {
                string itemStringValue = ConvertItemToString(item, converter);
                // A null item in the source list is compared without being dereferenced.
                PickerItemViewModel itemViewModel = new PickerItemViewModel(item, itemStringValue, object.Equals(item, selectedItem));
                CreateOrUpdateSectionWithItem(itemViewModel);
            }
        }
        
        public override IList<IZaltevanListViewDataSection> Sections()
        {
            // Returns null rather than an empty list when the last build produced no items.
            return _groupedData.Count > 0 ? _groupedData.Select((grouping => grouping.Key)).ToList() : null;
        }

        public override IList<IZaltevanListViewDataItem> ItemsInSection(int sectionIndex)
        {
            // An index past the last section yields an empty list instead of throwing.
            return (sectionIndex < _groupedData.Count ? _groupedData[sectionIndex].Items : new List<IPickerViewDataItem>()).Cast<IZaltevanListViewDataItem>().ToList();
        }

        public override List<string> SideIndexSections()
        {
            return _hasSideIndex ? _sectionForSideIndexSections.Keys.ToList() : null;
        }

        public override int SectionIndexForSideIndexSection(string indexItemTitle, int indexItemPosition)
        {
            if (!_sectionForSideIndexSections.ContainsKey(indexItemTitle))
            {
                // -1 means no built section registered this side-index title.
                return -1;
            }

            string sectionTitle = _sectionForSideIndexSections[indexItemTitle];
            // The section is found by title, so the position it returns is that section's order of
            // first appearance.
            return _groupedData.FindIndex((grouping => string.Equals(grouping.Key.Title, sectionTitle)));
        }

        private void CreateOrUpdateSectionWithItem(IPickerViewDataItem itemViewModel)
        {
            string sectionTitle = _dataIndexer.SectionTitleForItem(itemViewModel.Model);
            // Sections are matched by title with a linear scan, so a build costs sections × items.
            // A null title is compared against existing sections without being dereferenced.
            Grouping<IZaltevanListViewDataSection, IPickerViewDataItem> section = _groupedData.FirstOrDefault((grouping => string.Equals(grouping.Key.Title, sectionTitle)));

            if (section == null)
            {
                // An item whose title is not yet known starts a new section appended at the end.
                // With the alphabetical indexer, items Banana, Apple, Blueberry give section B
                // then section A, and B holds two items.
                section = new Grouping<IZaltevanListViewDataSection, IPickerViewDataItem>(new ZaltevanListViewDataSection(sectionTitle), new List<IPickerViewDataItem> { itemViewModel });
                _groupedData.Add(section);

                string sideIndexTitle = _dataIndexer.SideIndexSectionTitleForItem(itemViewModel.Model);
                if (sideIndexTitle != null)
                {
                    // Dictionary.Add throws on a repeated key. The alphabetical indexer returns
                    // equal section and side-index titles, so a new section never repeats one; an
                    // indexer that maps two section titles to one side-index title would make this
                    // throw.
                    _sectionForSideIndexSections.Add(sideIndexTitle, sectionTitle);
                }
            }
            else
            {
                section.Add(itemViewModel);
            }
        }
    }
}
