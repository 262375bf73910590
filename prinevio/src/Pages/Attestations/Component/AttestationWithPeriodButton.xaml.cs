/*
 * A footer with a post button and a PDF button laid out side by side in a grid. Each bindable
 * property's change callback pushes its value straight onto the child buttons, so the buttons
 * follow whatever the page binds. HasPeriodChoice enables or disables both buttons together.
 * IsDownloadPdfEnabled shows or hides the PDF button and rebuilds the grid columns through
 * UpdateGrid.
 */
using System.Windows.Input;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace prinevio.Sources.Pages.Attestations.Component
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class AttestationWithPeriodButton : Pages.Component.FooterStackLayout
    {
        public static readonly BindableProperty HasPeriodChoiceProperty = BindableProperty.Create(nameof(HasPeriodChoice), typeof(bool), typeof(AttestationWithPeriodButton), false,
            BindingMode.TwoWay,
        propertyChanged: (bindable, oldValue, newValue) =>
        {
            var attestationWithPeriodButton = (AttestationWithPeriodButton)bindable;
            // Pattern matching also skips a null value, so both buttons keep their current
            // IsEnabled in that case.
            if (newValue is bool hasPeriodChoice)
            {
                attestationWithPeriodButton.PostButton.IsEnabled = hasPeriodChoice;
                attestationWithPeriodButton.PdfButton.IsEnabled = hasPeriodChoice;
            }
        });

        /// <summary>
        /// The callback hides the PDF button and then rebuilds the columns; by the time it runs,
        /// the getter already returns the new value that UpdateGrid reads.
        /// </summary>
        public static readonly BindableProperty IsDownloadPdfEnabledProperty = BindableProperty.Create(nameof(IsDownloadPdfEnabled), typeof(bool), typeof(AttestationWithPeriodButton), true,
            BindingMode.TwoWay,
        propertyChanged: (bindable, oldValue, newValue) =>
        {
            var attestationWithPeriodButton = (AttestationWithPeriodButton)bindable;
            if (newValue is bool isDownloadPdfEnabled)
            {
                attestationWithPeriodButton.PdfButton.IsVisible = isDownloadPdfEnabled;
                attestationWithPeriodButton.UpdateGrid();
            }
        });
        public static readonly BindableProperty PostCommandProperty = BindableProperty.Create(nameof(PostCommand), typeof(ICommand), typeof(AttestationWithPeriodButton), null,
            BindingMode.TwoWay,
        propertyChanged: (bindable, oldValue, newValue) =>
        {
            var attestationWithPeriodButton = (AttestationWithPeriodButton)bindable;
            // A null command fails the type check, so the button keeps its previous command
            // instead of being cleared.
            if (newValue is ICommand postCommand)
            {
                attestationWithPeriodButton.PostButton.Command = postCommand;
            }
        });

        public static readonly BindableProperty PdfCommandProperty = BindableProperty.Create(nameof(PdfCommand), typeof(ICommand), typeof(AttestationWithPeriodButton), null,
            BindingMode.TwoWay,
        propertyChanged: (bindable, oldValue, newValue) =>
        {
            var attestationWithPeriodButton = (AttestationWithPeriodButton)bindable;
            if (newValue is ICommand pdfCommand)
            {
                attestationWithPeriodButton.PdfButton.Command = pdfCommand;
            }
        });

        public AttestationWithPeriodButton()
        {
            InitializeComponent();
            // The default of true does not raise the change callback, so the two-column layout has
            // to be built here.
            UpdateGrid();
        }

        /// <summary>
        /// Clearing both definition lists first lets this run on every toggle without piling up
        /// rows or columns. With the PDF button enabled there are two 1-star columns with 10 units
        /// between them, so a 310-wide grid gives each button 150. When it is disabled, the second
        /// column is 0 wide with no spacing, so the first column takes the full 310.
        /// </summary>
        private void UpdateGrid()
        {
            ButtonGrid.RowDefinitions.Clear();
            ButtonGrid.ColumnDefinitions.Clear();
            ButtonGrid.RowDefinitions.Add(new RowDefinition { Height = GridLength.Auto });
            ButtonGrid.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength(1, GridUnitType.Star) });
            if (IsDownloadPdfEnabled)
            {
                ButtonGrid.ColumnSpacing = 10;
                ButtonGrid.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength(1, GridUnitType.Star) });
            }
            else
            {
                ButtonGrid.ColumnSpacing = 0;
                // The second column stays with zero width rather than being removed, so the column
                // count is always two.
                ButtonGrid.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength(0, GridUnitType.Absolute) });
            }
        }

        public ICommand PostCommand
        {
            get => (ICommand)GetValue(PostCommandProperty);
            set => SetValue(PostCommandProperty, value);
        }

        public ICommand PdfCommand
        {
            get => (ICommand)GetValue(PdfCommandProperty);
            set => SetValue(PdfCommandProperty, value);
        }

        public bool HasPeriodChoice
        {
            get => (bool)GetValue(HasPeriodChoiceProperty);
            set => SetValue(HasPeriodChoiceProperty, value);
        }

        public bool IsDownloadPdfEnabled
        {
            get => (bool)GetValue(IsDownloadPdfEnabledProperty);
            set => SetValue(IsDownloadPdfEnabledProperty, value);
        }
    }
}
