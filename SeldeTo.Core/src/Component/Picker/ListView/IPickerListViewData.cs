/*
 * Declares picker list data built from a source list and a converter, shaped by display style
 * flags and an indexer that supplies section titles.
 */
namespace SeldeTo.Core.Component.Picker.ListView
{
    using System;
    using System.Collections;
    using SeldeTo.Core.Component.Picker.Styles;
    using NormeZo.Commons.Components.ZaltevanListView;
    using SeldeTo.Core.Component.Picker.ListView.Index;

    public interface IPickerListViewData : IZaltevanListViewData
    {
        /// <summary>
        /// dataDisplayStyle is a flags value, so several options can be combined in one call.
        /// </summary>
        void Build(IList sourceList, Func<Object, String> converter, PickerDataDisplayStyle dataDisplayStyle, IPickerDataIndexer dataIndexer, Object selectedItem = null);
    }
}
