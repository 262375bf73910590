/*
 * Bundles optional picker list settings into an immutable object: how items become text, how they
 * are indexed, what runs on selection, the preselected item, the display style and a view for
 * empty results. Every parameter is optional, so unspecified ones stay null or
 * PickerDataDisplayStyle.None.
 */
namespace SeldeTo.Core.Services.View.Configuration
{
    using System;
    using global::SeldeTo.Core.Component.Picker.ListView.Index;
    using global::SeldeTo.Core.Component.Picker.Styles;
    using Xamarin.Forms;

    public class ListConfiguration
    {
        public ListConfiguration(Func<object, string> stringConverterDelegate = null, IPickerDataIndexer dataIndexer = null, Action<object> onSelectCallback = null, object selectedItem = null, PickerDataDisplayStyle dataDisplayStyle = PickerDataDisplayStyle.None, View NoResultsView = null)
        {
            // The parameter has the same name as the property, so "this." is needed; without it
            // the parameter would be assigned to itself.
            this.NoResultsView = NoResultsView;
            DataDisplayStyle = dataDisplayStyle;
            SelectedItem = selectedItem;
            OnSelectCallback = onSelectCallback;
            DataIndexer = dataIndexer;
            StringConverterDelegate = stringConverterDelegate;
        }

        public Func<object, string> StringConverterDelegate { get; private set; }

        public IPickerDataIndexer DataIndexer { get; private set; }

        public Action<object> OnSelectCallback { get; private set; }

        public object SelectedItem { get; private set; }

        public PickerDataDisplayStyle DataDisplayStyle { get; private set; }

        public View NoResultsView { get; private set; }
    }
}
