/*
 * Base for picker list data providers: subclasses fill their items in Build, and all share the
 * item-to-text fallback defined here.
 */
using System;
using NormeZo.Commons.Components.ZaltevanListView;

namespace SeldeTo.Core.Component.Picker.ListView.DataProviders
{
    public abstract class PickerListViewBaseDataProvider : ZaltevanListViewBaseData, IPickerListViewDataProvider
    {
        public abstract void Build(System.Collections.IList sourceList, Func<object, string> converter, object selectedItem = null);

        protected string ConvertItemToString(object item, Func<object, string> converter)
        {
            // Without a converter, a null item becomes the empty string and any other item becomes
            // its ToString text.
            return converter != null ? converter(item) : (item == null ? string.Empty : item.ToString());
        }
    }
}
