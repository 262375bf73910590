/*
 * Adapts a picker's source list to the list view base data by passing every section and item query
 * to one provider. Build replaces the provider on each call, so nothing from an earlier build
 * survives. It then fills the new provider and tells the list that all data changed.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using NormeZo.Commons.Components.ZaltevanListView;
using SeldeTo.Core.Component.Picker.ListView.DataProviders;
using SeldeTo.Core.Component.Picker.ListView.Index;
using SeldeTo.Core.Component.Picker.Styles;

namespace SeldeTo.Core.Component.Picker.ListView
{
    /// <summary>
    /// Rows of the picker list: each Build picks a plain or a grouped provider from the display
    /// style, fills it and tells the list to reload.
    /// </summary>
    public class PickerListViewData : ZaltevanListViewBaseData, IPickerListViewData
    {
        /// <summary>
        /// Set here so the overrides below have a provider to ask before the first Build.
        /// </summary>
        private PickerListViewBaseDataProvider _provider = new PickerListViewPlainDataProvider();

        public void Build(IList sourceList, Func<object, string> converter, PickerDataDisplayStyle dataDisplayStyle, IPickerDataIndexer dataIndexer, object selectedItem = null)
        {
            // The side index and hidden first section flags matter only in grouped mode. For
            // example, WithSideIndex without WithSections gives a plain provider and the side
            // index is ignored.
            if (dataDisplayStyle.HasFlag(PickerDataDisplayStyle.WithSections))
            {
                _provider = new PickerListViewGroupedDataProvider(dataIndexer,
                    dataDisplayStyle.HasFlag(PickerDataDisplayStyle.WithSideIndex),
                    dataDisplayStyle.HasFlag(PickerDataDisplayStyle.WithHiddenFirstSection));
            }
            else
            {
                _provider = new PickerListViewPlainDataProvider();
            }

            _provider.Build(sourceList, converter, selectedItem);
            // Comes after the provider is filled, so the reload reads the new rows.
            NotifyAllDataHasChanged();
        }

        public override bool HiddenFirstSection => _provider.HiddenFirstSection;

        public override IList<IZaltevanListViewDataSection> Sections() => _provider.Sections();

        public override IList<IZaltevanListViewDataItem> ItemsInSection(int sectionIndex) => _provider.ItemsInSection(sectionIndex);

        public override List<string> SideIndexSections() => _provider.SideIndexSections();

        public override int SectionIndexForSideIndexSection(string indexItemTitle, int indexItemPosition) => _provider.SectionIndexForSideIndexSection(indexItemTitle, indexItemPosition);
    }
}
