/*
 * Adds to the list view a bindable IsAutoScrollOnKeyboardEnabled flag, which defaults to true.
 */
using Xamarin.Forms;
using NormeZo.Commons.Components.ZaltevanListView;

namespace prinevio.Sources.Pages.Component
{
    public class ListViewWithKeyboardFix : ZaltevanListView
    {
        /// <summary>
        /// Default value is true; TwoWay mode lets a change made on the view flow back to the bound
        /// source.
        /// </summary>
        public static readonly BindableProperty IsAutoScrollOnKeyboardEnabledProperty = BindableProperty.Create(
            nameof(IsAutoScrollOnKeyboardEnabled),
            typeof(bool),
            typeof(ListViewWithKeyboardFix),
            true,
            BindingMode.TwoWay);

        public bool IsAutoScrollOnKeyboardEnabled
        {
            get => (bool)GetValue(IsAutoScrollOnKeyboardEnabledProperty);
            set => SetValue(IsAutoScrollOnKeyboardEnabledProperty, value);
        }
    }
}
