/*
 * Code-behind for a summary row that shows an answer label and an optional declaration label, and
 * gives screen readers one combined name for the row. Three bindable string properties forward
 * each new value to a matching CLR property. Each setter updates its label or backing field and
 * then rebuilds the accessible name of ContentLayout from the answer text and the accessibility
 * text.
 */
using System.Collections.Generic;
using prinevio.Sources.Pages.Constants;
using prinevio.Sources.Utils.Accessibility;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace prinevio.Sources.Pages.StatusUpdate.Components
{
    public partial class StatusUpdateSummaryStatement
    {

        /// <summary>
        /// Never shown in a label; it only feeds the accessible name.
        /// </summary>
        private string _declarationAccessibilityText;

        /// <summary>
        /// Each callback copies the bound value into the CLR setter. The setter writes the label
        /// directly, so setting the CLR property in code does not change the bindable property's
        /// value.
        /// </summary>
        public static readonly BindableProperty DeclarationAnswerTextProperty = BindableProperty.Create(nameof(DeclarationAnswerText), typeof(string), typeof(StatusUpdateSummaryStatement), string.Empty, BindingMode.OneWay,
            propertyChanged: (bindable, oldValue, newValue) => ((StatusUpdateSummaryStatement)bindable).DeclarationAnswerText = (string)newValue);

        public static readonly BindableProperty DeclarationTextProperty = BindableProperty.Create(nameof(DeclarationText), typeof(string), typeof(StatusUpdateSummaryStatement), string.Empty, BindingMode.OneWay,
            propertyChanged: (bindable, oldValue, newValue) => ((StatusUpdateSummaryStatement)bindable).DeclarationText = (string)newValue);

        public static readonly BindableProperty DeclarationAccessibilityTextProperty = BindableProperty.Create(nameof(DeclarationAccessibilityText), typeof(string), typeof(StatusUpdateSummaryStatement), string.Empty, BindingMode.OneWay,
            propertyChanged: (bindable, oldValue, newValue) => ((StatusUpdateSummaryStatement)bindable).DeclarationAccessibilityText = (string)newValue);

        public StatusUpdateSummaryStatement()
        {
            InitializeComponent();
        }

        private void UpdateAccessibility()
        {
            AutomationProperties.SetIsInAccessibleTree(ContentLayout, true);
            // The name is built from the answer and accessibility texts only; DeclarationText is
            // not part of it.
            AutomationProperties.SetName(ContentLayout, new List<string>{DeclarationAnswerText, DeclarationAccessibilityText }.Join());
        }

        public string DeclarationAnswerText
        {
            get => DeclarationAnswerLabel.Text;
            set
            {
                DeclarationAnswerLabel.Text = value;
                UpdateAccessibility();
            }
        }

        public string DeclarationText
        {
            get => DeclarationLabel.Text;
            set
            {
                DeclarationLabel.Text = value;
                // A null or empty declaration hides the label, so an empty line is not shown.
                DeclarationLabel.IsVisible = !string.IsNullOrEmpty(value);
                UpdateAccessibility();
            }
        }

        public string DeclarationAccessibilityText
        {
            get => _declarationAccessibilityText;
            set
            {
                // Unlike the two label-backed setters, this one skips the rebuild when the value
                // is unchanged.
                if (_declarationAccessibilityText != value)
                {
                    _declarationAccessibilityText = value;
                    UpdateAccessibility();
                }
            }
        }
    }
}
