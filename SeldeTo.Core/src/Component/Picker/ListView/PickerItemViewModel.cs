/*
 * Wraps an arbitrary model object with the display text and selection flag for a picker row, all
 * fixed at construction.
 */
using NormeZo.Commons.Components.ZaltevanListView;

namespace SeldeTo.Core.Component.Picker.ListView
{
    public class PickerItemViewModel : IPickerViewDataItem
    {
        public PickerItemViewModel(object model, string item, bool isSelected = false)
        {
            Model = model;
            Item = item;
            IsSelected = isSelected;
        }

        public string Item { get; private set; }

        public bool IsSelected { get; private set; }

        /// <summary>
        /// Every instance reports the same Id and Type, so neither can tell two items apart.
        /// </summary>
        public string Id => "-1";
        public int Type => -1;


        public object Model { get; }
    }
}
