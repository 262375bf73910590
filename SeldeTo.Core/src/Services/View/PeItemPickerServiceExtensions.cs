using System;
using System.Collections;
using System.Threading.Tasks;
using SeldeTo.Core.Component.Picker.Styles;
namespace SeldeTo.Core.Services.View
{
    /// <summary>
    /// Shorter ShowPicker overloads that pass null for the two arguments after the title and
    /// forward to the full ShowPicker.
    /// </summary>
    public static class PeItemPickerServiceExtensions
    {
        /// <summary>
        /// Shows the picker.
        /// </summary>
        /// <returns>The picker.</returns>
        /// <param name="picker">Picker.</param>
        /// <param name="items">Items.</param>
        /// <param name="title">Title.</param>
        /// <param name="styleConfig">Style config.</param>
        public static Task<object> ShowPicker(this IPeItemPickerService picker, 
                                              IList items, 
                                              string title, 
                                              PePickerPageStyleConfig styleConfig)
        {
            // Callback and selected item are both null here; only the style config is passed on.
            return picker.ShowPicker(items, title, null, null, null, null, styleConfig);
        }

        /// <summary>
        /// Shows the picker.
        /// </summary>
        /// <returns>The picker.</returns>
        /// <param name="picker">Picker.</param>
        /// <param name="items">Items.</param>
        /// <param name="title">Title.</param>
        /// <param name="selectedItem">Selected item.</param>
        /// <param name="styleConfig">Style config.</param>
        public static Task<object> ShowPicker(this IPeItemPickerService picker, 
                                              IList items, 
                                              string title, 
                                              object selectedItem, 
                                              PePickerPageStyleConfig styleConfig = null)
        {
            // Selected item with no select callback; the style config stays optional.
            return picker.ShowPicker(items, title, null, null, null, selectedItem, styleConfig);
        }

        /// <summary>
        /// Shows the picker.
        /// </summary>
        /// <returns>The picker.</returns>
        /// <param name="picker">Picker.</param>
        /// <param name="items">Items.</param>
        /// <param name="title">Title.</param>
        /// <param name="onSelectCallback">On select callback.</param>
        /// <param name="selectedItem">Selected item.</param>
        /// <param name="styleConfig">Style config.</param>
        public static Task<object> ShowPicker(this IPeItemPickerService picker, 
                                              IList items, 
                                              string title, 
                                              Action<object> onSelectCallback = null, 
                                              object selectedItem = null, 
                                              PePickerPageStyleConfig styleConfig = null)
        {
            // All optional arguments have defaults, so a call with just items and a title can
            // match this overload; a single object argument after the title binds to the
            // selectedItem overload above instead.
            return picker.ShowPicker(items, title, null, null, onSelectCallback, selectedItem, styleConfig);
        }
    }
}
