/*
 * Code-behind for a summary row that shows an answer and an optional statement text in two labels
 * defined in XAML. Each bindable property's callback assigns through the matching CLR setter,
 * which writes into the label; the getters read back from the label text. The statement label is
 * hidden whenever its text is null or empty.
 */
using prinevio.Sources.Pages.Constants;
using NormeZo.Commons.Components;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace prinevio.Sources.Pages.StatusUpdate.Summary.Component
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class StatusUpdateSummaryStatement : ZaltevanStackLayout
    {
        public StatusUpdateSummaryStatement()
        {
            InitializeComponent();
        }

        /// <summary>
        /// The CLR setter writes only to the label and never calls SetValue. Setting the property
        /// directly in code therefore leaves the bindable value unchanged.
        /// </summary>
        public static readonly BindableProperty DeclarationAnswerTextProperty = BindableProperty.Create(nameof(DeclarationAnswerText), typeof(string), typeof(StatusUpdateSummaryStatement), string.Empty, BindingMode.OneWay, null, null, (bindable, oldValue, newValue) => { ((StatusUpdateSummaryStatement)bindable).DeclarationAnswerText = (string)newValue; }, null, null);

        public string DeclarationAnswerText
        {
            get { return DeclarationAnswerLabel.Text; }
            set { DeclarationAnswerLabel.Text = value; }
        }

        public static readonly BindableProperty DeclarationTextProperty = BindableProperty.Create(nameof(DeclarationText), typeof(string), typeof(StatusUpdateSummaryStatement), string.Empty, BindingMode.OneWay, null, null, (bindable, oldValue, newValue) => { ((StatusUpdateSummaryStatement)bindable).DeclarationText = (string)newValue; }, null, null);

        public string DeclarationText
        {
            get { return DeclarationLabel.Text; }
            set
            {
                DeclarationLabel.Text = value;
                // A label with IsVisible false takes no space, so a row with no statement text
                // shows only the answer.
                if (!string.IsNullOrEmpty(value))
                {
                    DeclarationLabel.IsVisible = true;
                }
                else
                {
                    DeclarationLabel.IsVisible = false;
                }
            }
        }
    }
}
