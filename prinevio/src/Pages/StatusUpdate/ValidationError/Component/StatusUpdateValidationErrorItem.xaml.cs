/*
 * Displays one validation error as a key label and a message label inside a stack layout. Setting
 * either bindable property, whether by binding or by the CLR wrapper, runs its change callback.
 * The callback capitalizes the first character, writes the value into the matching label and
 * rebuilds the accessibility name. Both callbacks end with UpdateAccessibility, so the spoken
 * description always reflects the current text of both labels, whichever changed last.
 */
using System;
using System.Collections.Generic;
using prinevio.Sources.Pages.Constants;
using prinevio.Sources.Utils.Accessibility;
using Xamarin.Forms;

namespace prinevio.Sources.Pages.StatusUpdate.ValidationError.Component
{
    public partial class StatusUpdateValidationErrorItem : StackLayout
    {
        public static readonly BindableProperty ValidationKeyProperty = BindableProperty.Create(
            nameof(ValidationKey),
            typeof(string),
            typeof(StatusUpdateValidationErrorItem),
            defaultValue: string.Empty,
            propertyChanged: (bindable, oldValue, newValue) =>
            {
                var valueString = (string)newValue;

                if (!string.IsNullOrEmpty(valueString))
                {
                    // Only the first character is upper-cased, so "missing date" becomes "Missing
                    // date"; null or empty values reach the label unchanged.
                    valueString = valueString.Substring(0, 1).ToUpper() + valueString.Substring(1);
                }

                ((StatusUpdateValidationErrorItem)bindable).KeyLabel.Text = valueString;
                ((StatusUpdateValidationErrorItem)bindable).UpdateAccessibility();
            });

        public static readonly BindableProperty ValidationMessageProperty = BindableProperty.Create(
            nameof(ValidationMessage),
            typeof(string),
            typeof(StatusUpdateValidationErrorItem),
            defaultValue: string.Empty,
            propertyChanged: (bindable, oldValue, newValue) =>
            {
                var valueString = (string)newValue;

                if (!string.IsNullOrEmpty(valueString))
                {
                    valueString = valueString.Substring(0, 1).ToUpper() + valueString.Substring(1);
                }

                ((StatusUpdateValidationErrorItem)bindable).ValueLabel.Text = valueString;
                ((StatusUpdateValidationErrorItem)bindable).UpdateAccessibility();
            });

        public StatusUpdateValidationErrorItem()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Joins the key text with the message text, after the date-accessibility transform, into
        /// one formatted description.
        /// </summary>
        private void UpdateAccessibility()
        {
            var contenDescription = new List<string>
            {
                KeyLabel.Text,
                ValueLabel.Text.FindAndMakeDateAccessible()
            }.Join().FormatAccessible();

            // Exposes the layout itself as an accessible element carrying the combined name set on
            // the next line.
            AutomationProperties.SetIsInAccessibleTree(this, true);
            AutomationProperties.SetName(this, contenDescription);
        }

        /// <summary>
        /// Thin wrapper over the bindable property, so assignments here also trigger the change
        /// callback above.
        /// </summary>
        public string ValidationKey
        {
            get => (string)GetValue(ValidationKeyProperty);
            set => SetValue(ValidationKeyProperty, value);
        }

        public string ValidationMessage
        {
            get => (string)GetValue(ValidationMessageProperty);
            set => SetValue(ValidationMessageProperty, value);
        }
    }
}
