/*
 * Flat picker data provider: Build turns each source item, in order, into a view model flagged
 * when it equals the selected item, and the list view reads them as one list without sections.
 */
using System;
using System.Collections.Generic;
using NormeZo.Commons.Components.ZaltevanListView;

namespace SeldeTo.Core.Component.Picker.ListView.DataProviders
{
    public class PickerListViewPlainDataProvider : PickerListViewBaseDataProvider
    {
        private readonly IList<IZaltevanListViewDataItem> _list;

        public PickerListViewPlainDataProvider()
        {
            _list = new List<IZaltevanListViewDataItem>();
        }

        public override void Build(System.Collections.IList sourceList, Func<object, string> converter, object selectedItem = null)
        {
            _list.Clear();

            for (int i = 0; i < sourceList.Count; i++)
            {
                // Contract : assume same order as source Observable Model
                _list.Add(new PickerItemViewModel(sourceList[i], ConvertItemToString(sourceList[i], converter), Equals(sourceList[i], selectedItem)));
            }
        }

        public override IList<IZaltevanListViewDataSection> Sections()
        {
            // Null tells the list view this provider has no sections.
            return null;
        }

        public override IList<IZaltevanListViewDataItem> ItemsInSection(int sectionIndex)
        {
            // The section index is ignored; each call returns the same list that Build fills.
            return _list;
        }
    }
}
