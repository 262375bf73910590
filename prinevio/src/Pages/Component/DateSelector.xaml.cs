/*
 * Wraps a date picker, a label and an error text in one control, exposing Date, Label and
 * ErrorMessage as bindable properties. The inner picker's date is bound to this control's own
 * Date, so outer bindings on Date reach the picker. Label and ErrorMessage changes are pushed into
 * the child views by property-changed callbacks. Losing focus on the picker is re-raised as this
 * control's Unfocused event.
 */
using System;
using NormeZo.UIComponents.Utils.Accessibility;
using prinevio.Sources.Utils.Accessibility;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace prinevio.Sources.Pages.Component
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class DateSelector : StackLayout
    {
        /// <summary>
        /// Starts with an empty delegate so it can be raised without a null check.
        /// </summary>
        public event EventHandler<FocusEventArgs> Unfocused = delegate { };

        public DateSelector()
        {
            InitializeComponent();

            // The binding context is this control, so the "Date" path below resolves to the Date
            // property on this control.
            MyDatePicker.BindingContext = this;
            MyDatePicker.SetBinding(DatePicker.DateProperty, "Date");

            // Passes this control as sender, so handlers see the DateSelector rather than the
            // inner picker.
            MyDatePicker.Unfocused += (sender, e) => Unfocused(this, e);
        }

        public static readonly BindableProperty DateProperty =
            BindableProperty.Create(
                nameof(Date),
                typeof(DateTime),
                typeof(DateSelector),
                default(DateTime),
                BindingMode.TwoWay);

        public static readonly BindableProperty LabelProperty =
            BindableProperty.Create(
                nameof(Label),
                typeof(string),
                typeof(DateSelector),
                null,
                BindingMode.OneWay,
                null,
                null,
                (bindable, oldValue, newValue) =>
                    ((DateSelector)bindable).MyLabel.Text = (string)newValue);

        public static readonly BindableProperty ErrorMessageProperty =
            BindableProperty.Create(
                nameof(ErrorMessage),
                typeof(string),
                typeof(DateSelector),
                null,
                BindingMode.OneWay,
                null,
                null,
                (bindable, oldValue, newValue) =>
                    ((DateSelector)bindable).UpdateErrorMessage((string)newValue));

        public string ErrorMessage
        {
            get => (string)GetValue(ErrorMessageProperty);
            set => SetValue(ErrorMessageProperty, value);
        }

        public string Label
        {
            get => (string)GetValue(LabelProperty);
            set => SetValue(LabelProperty, value);
        }

        public DateTime Date
        {
            get => (DateTime)GetValue(DateProperty);
            set => SetValue(DateProperty, value);
        }

        private void UpdateErrorMessage(string message)
        {
            var errorMessageIsVisible = !String.IsNullOrWhiteSpace(message);
            MyErrorMessage.Text = message;
            MyErrorMessage.IsVisible = errorMessageIsVisible;

            // Screen readers get the message as rewritten by FindAndMakeDateAccessible, while the
            // visible text stays unchanged.
            AutomationProperties.SetName(MyErrorMessage, message.FindAndMakeDateAccessible());

            // A message of "   " hides the error text and skips the focus move.
            if (errorMessageIsVisible)
            {
                AccessibilityUtils.FocusOnElement(MyErrorMessage);
            }
        }
    }
}
