/*
 * Shows read-only text: the bindable Text property pushes each new value into the Label from the
 * XAML layout, so bindings and direct sets update the display alike.
 */
using prinevio.Sources.Pages.Constants;
using NormeZo.Commons.Components;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace prinevio.Sources.Pages.EnrichedActualization.MyJobSearch.AttributeContestation.Components
{
	public partial class DisabledEntryTextView : ZaltevanStackLayout
	{
        /// <summary>
        /// The callback casts newValue to string, so setting null clears the label text.
        /// </summary>
        public static readonly BindableProperty TextProperty =
            BindableProperty.Create("Text", typeof(string), typeof(DisabledEntryTextView), propertyChanged: (bindable, oldValue, newValue) =>
            {
                ((DisabledEntryTextView)bindable).Label.Text = (string) newValue;
            });

        public string Text {
            get => (string)GetValue(TextProperty);
            set => SetValue(TextProperty, value);
        }

        public DisabledEntryTextView()
        {
            InitializeComponent();
        }
    }
}
