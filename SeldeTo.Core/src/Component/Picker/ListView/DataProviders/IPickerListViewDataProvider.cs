/*
 * Declares a list data source built from a raw list, using a converter that maps each object to a
 * display string.
 */
namespace SeldeTo.Core.Component.Picker.ListView.DataProviders
{
    using NormeZo.Commons.Components.ZaltevanListView;
    using System;
    using System.Collections;

    public interface IPickerListViewDataProvider : IZaltevanListViewData
    {
        /// <summary>
        /// selectedItem is optional and defaults to null.
        /// </summary>
        void Build(IList sourceList, Func<Object, String> converter, Object selectedItem = null);
    }
}
