/*
 * Wraps a labelled segmented button with an error line beneath it, and exposes bindable properties
 * for a page to bind to. The constructor binds SelectedItem, Segments and ItemConverter through to
 * the inner MySegmentedButton, using this control as that button's binding context. Label and
 * ErrorMessage instead write their new values straight into MyLabel and MyErrorMessage when they
 * change. Selection changes inside the inner button reach callers through OnSelectedItemChanged.
 */
using System.Collections;
using NormeZo.Commons.Converters.ItemConverters;
using Xamarin.Forms;

namespace prinevio.Sources.Pages.Component
{
    public partial class SegmentedButtonWithEmptyStateSelector : StackLayout
    {
        /// <summary>
        /// TwoWay by default, so a selection made in the control flows back to the page's bound
        /// source without the page asking for it.
        /// </summary>
        public static readonly BindableProperty SelectedItemProperty =
            BindableProperty.Create(nameof(SelectedItem), typeof(object), typeof(SegmentedButtonWithEmptyStateSelector), defaultBindingMode: BindingMode.TwoWay);

        public static readonly BindableProperty SegmentsProperty =
            BindableProperty.Create(nameof(Segments), typeof(IList), typeof(SegmentedButtonWithEmptyStateSelector), defaultBindingMode: BindingMode.TwoWay);

        public static readonly BindableProperty ItemConverterProperty =
            BindableProperty.Create(nameof(ItemConverter), typeof(IObjectToStringConverter),
                typeof(SegmentedButtonWithEmptyStateSelector));

        public static readonly BindableProperty LabelProperty =
            BindableProperty.Create(nameof(Label), typeof(string), typeof(SegmentedButtonWithEmptyStateSelector), string.Empty,
                propertyChanging: (bindable, oldValue, newValue) => ((SegmentedButtonWithEmptyStateSelector) bindable).MyLabel.Text = (string) newValue);

        public static readonly BindableProperty ErrorMessageProperty =
            BindableProperty.Create(nameof(ErrorMessage), typeof(string), typeof(SegmentedButtonWithEmptyStateSelector), string.Empty,
                propertyChanging: (bindable, oldValue, newValue) =>
                {
                var errorMessageLabel = ((SegmentedButtonWithEmptyStateSelector) bindable).MyErrorMessage;
                    errorMessageLabel.Text = (string) newValue;
                    // A null, empty or whitespace-only message hides the error label, so "  "
                    // hides it while "Required" shows it.
                    errorMessageLabel.IsVisible = !string.IsNullOrWhiteSpace((string) newValue);
                });

        public SegmentedButtonWithEmptyStateSelector()
        {
            InitializeComponent();
            // The inner button's context must be this control before the bindings below run, since
            // their paths name this control's own properties rather than the page's view model.
            MySegmentedButton.BindingContext = this;
            MySegmentedButton.SetBinding(NormeZo.Commons.Components.ZaltevanSegmentedButton.SelectedItemProperty, new Binding(nameof(SelectedItem)));
            MySegmentedButton.SetBinding(NormeZo.Commons.Components.ZaltevanSegmentedButton.SegmentsProperty, new Binding(nameof(Segments)));
            MySegmentedButton.SetBinding(NormeZo.Commons.Components.ZaltevanSegmentedButton.ItemConverterProperty, new Binding(nameof(ItemConverter)));
            // Re-raises the inner button's selection change with this control as sender; with no
            // subscribers the null-conditional call does nothing.
            MySegmentedButton.OnSelectedItemChanged += (selectedItem) => OnSelectedItemChanged?.Invoke(this, selectedItem);
        }

        public object SelectedItem
        {
            get { return GetValue(SelectedItemProperty); }
            set { SetValue(SelectedItemProperty, value); }
        }

        public IList Segments
        {
            get { return (IList) GetValue(SegmentsProperty); }
            set { SetValue(SegmentsProperty, value); }
        }

        public IObjectToStringConverter ItemConverter
        {
            get { return (IObjectToStringConverter) GetValue(ItemConverterProperty); }
            set { SetValue(ItemConverterProperty, value); }
        }

        public string Label
        {
            get { return (string) GetValue(LabelProperty); }
            set { SetValue(LabelProperty, value); }
        }

        public string ErrorMessage
        {
            get { return (string) GetValue(ErrorMessageProperty); }
            set { SetValue(ErrorMessageProperty, value); }
        }

        public event System.EventHandler<object> OnSelectedItemChanged;
    }
}
