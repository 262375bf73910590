/*
 * Shows one of two alternative texts depending on whether VisioPdfCommand is set: a formatted text
 * containing a tappable link, or a plain fallback. Setting the command reruns
 * UpdateVisioPdfCommand, which switches the two labels and rebuilds the formatted text. Rebuilding
 * puts the current command into the link span. The constructor runs the same path once so the
 * labels start out consistent.
 */
using prinevio.Sources.Pages.Constants;
using prinevio.Sources.Res;
using System.Collections.Generic;
using System.Windows.Input;
using NormeZo.Forms.Extras.Converters;
using NormeZo.UIComponents.DesignSystem;
using NormeZo.UIComponents.DesignSystem.Styles;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace prinevio.Sources.Pages.Agent.AppointmentMaking.Components
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class VisioSectionView : StackLayout
    {
        public ICommand VisioPdfCommand
        {
            get => (ICommand)GetValue(VisioPdfCommandProperty);
            set => SetValue(VisioPdfCommandProperty, value);
        }

        public static readonly BindableProperty VisioPdfCommandProperty =
            BindableProperty.Create(
                propertyName: nameof(VisioPdfCommand),
                returnType: typeof(ICommand),
                declaringType: typeof(VisioSectionView),
                defaultValue: null,
                defaultBindingMode: BindingMode.TwoWay,
                propertyChanged: (bindable, oldValue, newValue) => ((VisioSectionView)bindable).UpdateVisioPdfCommand());

        public VisioSectionView()
        {
            InitializeComponent();
            UpdateVisioPdfCommand();
            UpdatePdfVisioTextStyle();
        }

        private void UpdatePdfVisioTextStyle()
        {
            FormattedLabelSpan bodyText = new FormattedLabelSpan()
            {
                Style = DSStyles.DS_BASELABEL_CALLOUT
            };

            FormattedLabelSpan boldBodyText = new FormattedLabelSpan()
            {
                Style = DSStyles.DS_BASELABEL_CALLOUT,
                FontFamily = UIConstants.CONTENT_BOLD_TEXT_FONT_FAMILY
            };

            // The span stores whatever command is current when it is built, including null. It
            // must therefore be rebuilt every time VisioPdfCommand changes, which
            // UpdateVisioPdfCommand does.
            FormattedLabelSpan linkText = new FormattedLabelSpan()
            {
                Style = DSStyles.DS_BASELABEL_CALLOUT,
                ForegroundColor = UIConstantsV2.SUMMER_SKY_COLOR,
                TapCommand = VisioPdfCommand
            };

            // Five span formats are given in the order body, bold, body, link, body. Changing this
            // order changes which format the converter applies to each part of the resource text.
            var converter = new FormatLabelConverter
            {
                SpanFormats = new List<IFormattedLabelSpan>()
                {
                    bodyText, boldBodyText, bodyText, linkText, bodyText
                }
            };

            PdfVisioText.FormattedText = (FormattedString)converter.Convert(
                AppResources.AppointmentDetailsSectionVisioWithPdfText,
                null,
                null,
                null);
        }

        private void UpdateVisioPdfCommand()
        {
            // These two labels are kept mutually exclusive: a non-null command shows PdfVisioText,
            // and null shows NoPdfVisioText.
            PdfVisioText.IsVisible = VisioPdfCommand != null;
            NoPdfVisioText.IsVisible = VisioPdfCommand == null;
            UpdatePdfVisioTextStyle();
        }
    }
}
