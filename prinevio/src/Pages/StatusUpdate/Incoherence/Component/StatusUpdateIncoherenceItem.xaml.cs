/*
 * A Xamarin.Forms stack layout that shows one incoherence message: each new IncoherenceText value
 * has its first character upper-cased, then becomes the label's text and, passed through
 * FindAndMakeDateAccessible, its accessibility name.
 */
using prinevio.Sources.Pages.Constants;
using prinevio.Sources.Utils.Accessibility;
using System;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace prinevio.Sources.Pages.StatusUpdate.Incoherence.Component
{
    public partial class StatusUpdateIncoherenceItem : StackLayout
    {
        /// <summary>
        /// The label is updated in propertyChanging, so it changes before the bindable value itself
        /// is stored.
        /// </summary>
        public static readonly BindableProperty IncoherenceTextProperty = BindableProperty.Create(
		                                                                    "IncoherenceText",
		                                                                    typeof(string),
		                                                                    typeof(StatusUpdateIncoherenceItem),
		                                                                    string.Empty, BindingMode.OneWay,
		                                                                    propertyChanging: (bindable, oldValue, newValue) =>
		                                                                    {
		                                                                    	string finalValue = (string)newValue;

		                                                                    	if (!string.IsNullOrEmpty(finalValue))
		                                                                    	{
		                                                                    		// Example: "date en double" becomes "Date en
		                                                                    		// double", and "a" becomes "A" because Substring(1)
		                                                                    		// is empty; null or empty values are passed on
		                                                                    		// unchanged.
		                                                                    		finalValue = finalValue.Substring(0, 1).ToUpper() + finalValue.Substring(1);
		                                                                    	}

		                                                                    	((StatusUpdateIncoherenceItem)bindable).IncoherenceLabel.Text = finalValue;
		                                                                    	((StatusUpdateIncoherenceItem)bindable).IncoherenceLabel.AccessibilityName = finalValue.FindAndMakeDateAccessible();
		                                                                    });


        /// <summary>
        /// InitializeComponent creates IncoherenceLabel from the XAML, and the property callback
        /// writes to that label.
        /// </summary>
        public StatusUpdateIncoherenceItem()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Setting the property from code runs the same capitalizing callback as a binding does.
        /// </summary>
        public string IncoherenceText
        {
            get
            {
                return (string)GetValue(IncoherenceTextProperty);
            }
            set
            {
                SetValue(IncoherenceTextProperty, value);
            }
        }
    }
}
