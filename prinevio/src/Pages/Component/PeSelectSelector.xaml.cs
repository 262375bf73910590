/*
 * Builds a field whose value is chosen on a separate picker page, which is obtained from the
 * dependency resolver. Most bindable properties are forwarded straight into the inner MyLabel,
 * MySelectButton and MyErrorMessage controls by their change callbacks. SelectedItem and
 * ItemConverter both feed UpdateText, which rewrites the button text. The same ToText conversion
 * is handed to the picker, so the picker's entries and the shown value are built by one rule.
 */
using System.Collections;
using NormeZo.Commons.Components;
using NormeZo.Commons.Components.Enum;
using NormeZo.Commons.Converters.ItemConverters;
using NormeZo.DI;
using NormeZo.Utils.Commands;
using SeldeTo.Core.Services.View;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace prinevio.Sources.Pages.Component
{
    /// <summary>
    /// A titled select field: a tap opens the item picker page on ItemsSource, titled Title, and
    /// the picked item becomes SelectedItem, shown through ItemConverter.
    /// </summary>
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class PeSelectSelector : StackLayout
    {
        public static readonly BindableProperty LabelProperty =
            BindableProperty.Create(nameof(Label), typeof(string), typeof(PeSelectSelector), default(string), propertyChanged: (bindable, oldValue, newValue) => ((PeSelectSelector)bindable).MyLabel.Text = (string)newValue);

        /// <summary>
        /// Title of the picker page.
        /// </summary>
        public static readonly BindableProperty TitleProperty =
            BindableProperty.Create(nameof(Title), typeof(string), typeof(PeSelectSelector), default(string));

        public static readonly BindableProperty PlaceholderProperty =
            BindableProperty.Create(nameof(Placeholder), typeof(string), typeof(PeSelectSelector), default(string), propertyChanged: (bindable, oldValue, newValue) => ((PeSelectSelector)bindable).MySelectButton.Placeholder = (string)newValue);

        /// <summary>
        /// ItemsSource has no change callback. It is read only when the button is tapped, so a
        /// replaced list takes effect on the next tap.
        /// </summary>
        public static readonly BindableProperty ItemsSourceProperty =
            BindableProperty.Create(nameof(ItemsSource), typeof(IList), typeof(PeSelectSelector), default(IList));

        /// <summary>
        /// This is TwoWay by default, so an item set after a pick reaches the bound view model
        /// without Mode in the binding. The callback runs on every change, including one that comes
        /// from the binding, so the button text follows the current item.
        /// </summary>
        public static readonly BindableProperty SelectedItemProperty =
            BindableProperty.Create(nameof(SelectedItem), typeof(object), typeof(PeSelectSelector), default(object), BindingMode.TwoWay, propertyChanged: (bindable, oldValue, newValue) => ((PeSelectSelector)bindable).UpdateText());

        /// <summary>
        /// Changing the converter re-renders the current item at once, so XAML may set it before or
        /// after SelectedItem.
        /// </summary>
        public static readonly BindableProperty ItemConverterProperty =
            BindableProperty.Create(nameof(ItemConverter), typeof(IObjectToStringConverter), typeof(PeSelectSelector), default(IObjectToStringConverter), propertyChanged: (bindable, oldValue, newValue) => ((PeSelectSelector)bindable).UpdateText());

        public static readonly BindableProperty ErrorMessageProperty =
            BindableProperty.Create(nameof(ErrorMessage), typeof(string), typeof(PeSelectSelector), default(string), propertyChanged: (bindable, oldValue, newValue) =>
            {
                var selector = (PeSelectSelector)bindable;
                selector.MyErrorMessage.Text = (string)newValue;
                // Whitespace-only text counts as no error and hides the message.
                selector.MyErrorMessage.IsVisible = !string.IsNullOrWhiteSpace((string)newValue);
            });

        /// <summary>
        /// Change callbacks do not run for a default value, so ALWAYS is not pushed to
        /// MySelectButton. The button keeps its own setting until this property is actually set.
        /// </summary>
        public static readonly BindableProperty RightIconModeProperty =
            BindableProperty.Create(nameof(RightIconMode), typeof(RightIconVisibilityMode), typeof(PeSelectSelector), RightIconVisibilityMode.ALWAYS, propertyChanged: (bindable, oldValue, newValue) => ((PeSelectSelector)bindable).MySelectButton.RightIconVisibilityMode = (RightIconVisibilityMode)newValue);

        public static readonly BindableProperty RightIconStyleProperty =
            BindableProperty.Create(nameof(RightIconStyle), typeof(Style), typeof(PeSelectSelector), default(Style), propertyChanged: (bindable, oldValue, newValue) => ((PeSelectSelector)bindable).MySelectButton.RightIconStyle = (Style)newValue);

        /// <summary>
        /// With false the field shows its value but does not open the picker.
        /// </summary>
        public static readonly BindableProperty IsTouchEnabledProperty =
            BindableProperty.Create(nameof(IsTouchEnabled), typeof(bool), typeof(PeSelectSelector), true, propertyChanged: (bindable, oldValue, newValue) => ((PeSelectSelector)bindable).MySelectButton.IsTouchEnabled = (bool)newValue);

        public PeSelectSelector()
        {
            InitializeComponent();

            MySelectButton.Command = new ExclusiveCommand(async () =>
            {
                // The service is resolved on each tap, not at construction, so the resolver is
                // consulted only when the user taps.
                var picker = DependencyResolver.Current.Resolve<IPeItemPickerService>();
                // The current item goes in as selectedItem, and ToText goes in as the label
                // function, so the picker is handed the same conversion that the button text uses.
                var item = await picker.ShowPicker(ItemsSource, Title, ToText, selectedItem: SelectedItem);
                // Closing the picker without a pick keeps the current item.
                if (item != null)
                {
                    // The assignment raises the SelectedItem change callback. That callback
                    // updates the button text and, through the two-way binding, the view model.
                    SelectedItem = item;
                }
            });
        }

        private string ToText(object item)
        {
            // With no converter, the item's ToString is used, and a null item gives null instead
            // of throwing.
            return ItemConverter != null ? ItemConverter.Convert(item) : item?.ToString();
        }

        private void UpdateText()
        {
            // A null item sets the text to null rather than being passed to the converter.
            MySelectButton.Text = SelectedItem != null ? ToText(SelectedItem) : null;
        }

        #region Properties

        public string Label
        {
            get => (string)GetValue(LabelProperty);
            set => SetValue(LabelProperty, value);
        }

        public string Title
        {
            get => (string)GetValue(TitleProperty);
            set => SetValue(TitleProperty, value);
        }

        public string Placeholder
        {
            get => (string)GetValue(PlaceholderProperty);
            set => SetValue(PlaceholderProperty, value);
        }

        public IList ItemsSource
        {
            get => (IList)GetValue(ItemsSourceProperty);
            set => SetValue(ItemsSourceProperty, value);
        }

        public object SelectedItem
        {
            get => GetValue(SelectedItemProperty);
            set => SetValue(SelectedItemProperty, value);
        }

        public IObjectToStringConverter ItemConverter
        {
            get => (IObjectToStringConverter)GetValue(ItemConverterProperty);
            set => SetValue(ItemConverterProperty, value);
        }

        public string ErrorMessage
        {
            get => (string)GetValue(ErrorMessageProperty);
            set => SetValue(ErrorMessageProperty, value);
        }

        public RightIconVisibilityMode RightIconMode
        {
            get => (RightIconVisibilityMode)GetValue(RightIconModeProperty);
            set => SetValue(RightIconModeProperty, value);
        }

        public Style RightIconStyle
        {
            get => (Style)GetValue(RightIconStyleProperty);
            set => SetValue(RightIconStyleProperty, value);
        }

        public bool IsTouchEnabled
        {
            get => (bool)GetValue(IsTouchEnabledProperty);
            set => SetValue(IsTouchEnabledProperty, value);
        }

        #endregion
    }
}
