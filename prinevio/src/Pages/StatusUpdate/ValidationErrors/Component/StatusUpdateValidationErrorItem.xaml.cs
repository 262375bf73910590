/*
 * Displays one validation error as a key label and a message label inside a Xamarin.Forms
 * StackLayout. Each of the two bindable properties has a change callback that upper-cases the
 * first character of the new string and writes the result into KeyLabel or ValueLabel.
 */
using NormeZo.Commons.Components;
using Xamarin.Forms;

namespace prinevio.Sources.Pages.StatusUpdate.ValidationErrors.Component
{
    public partial class StatusUpdateValidationErrorItem : StackLayout
    {
        public StatusUpdateValidationErrorItem()
        {
            InitializeComponent();
        }

        /// <summary>
        /// The callback runs only when the value actually changes, so the empty default never
        /// reaches KeyLabel by itself.
        /// </summary>
        public static BindableProperty ValidationKeyProperty = BindableProperty.Create(
            "ValidationKey",
            typeof(string),
            typeof(StatusUpdateValidationErrorItem),
            string.Empty,
            BindingMode.OneWay,
            null,
            null,
            (bindable, oldValue, newValue) =>
            {
                string finalValue = (string)newValue;
                // This guard keeps Substring from throwing on null or empty input, which passes to
                // the label unchanged.
                if (!string.IsNullOrEmpty(finalValue))
                {
                    // For example, "name" becomes "Name", and "x" becomes "X" because Substring(1)
                    // returns an empty string.
                    finalValue = finalValue.Substring(0, 1).ToUpper() + finalValue.Substring(1);
                }
                ((StatusUpdateValidationErrorItem)bindable).KeyLabel.Text = finalValue;
            }
        );

        public string ValidationKey
        {
            get
            {
                // Returns the stored raw value, not the capitalized text shown in the label.
                return (string)GetValue(ValidationKeyProperty);
            }
            set
            {
                SetValue(ValidationKeyProperty, value);
            }
        }

        public static BindableProperty ValidationMessageProperty = BindableProperty.Create(
            "ValidationMessage",
            typeof(string),
            typeof(StatusUpdateValidationErrorItem),
            string.Empty,
            BindingMode.OneWay,
            null,
            null,
            (bindable, oldValue, newValue) =>
            {
                string finalValue = (string)newValue;
                if (!string.IsNullOrEmpty(finalValue))
                {
                    // Same capitalization as the key, so "is required" is shown as "Is required".
                    finalValue = finalValue.Substring(0, 1).ToUpper() + finalValue.Substring(1);
                }
                ((StatusUpdateValidationErrorItem)bindable).ValueLabel.Text = finalValue;
            }
        );

        public string ValidationMessage
        {
            get
            {
                return (string)GetValue(ValidationMessageProperty);
            }
            set
            {
                SetValue(ValidationMessageProperty, value);
            }
        }
    }
}
