/*
 * Fills one mail list row from a MailItemViewModel each time its binding context changes, picking
 * the envelope icon and text colors by read state and building a label from the sent date and
 * diffusion channel.
 */
using NormeZo.UIComponents.DesignSystem;
using NormeZo.UIComponents.Views.Images;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using prinevio.Sources.Pages.Constants;
using NormeZo.Utils.Extensions.Strings;

namespace prinevio.Sources.Pages.Mail.List.ListItems
{
    public partial class MailItemViewCell : ViewCell
    {
        public MailItemViewCell()
        {
            InitializeComponent();
        }

        protected override void OnBindingContextChanged()
        {
            base.OnBindingContextChanged();
            // Any other binding context, including null, is skipped and leaves the previous icon,
            // label and colors in place.
            if (BindingContext is MailItemViewModel mailItemViewModel)
            {
                EnvelopeEmojiImage.Source = mailItemViewModel.Mail.IsRead
                    ? "icon_envelope_open"
                    : "icon_envelope_close";
                DateTypeLabel.Text = BuildDateTypeLabel(mailItemViewModel.Mail);
                DateTypeLabel.TextColor = mailItemViewModel.Mail.IsRead
                    ? DSConstants.TEXT_COLOR_65
                    : DSConstants.TEXT_COLOR_80;
                MailTitleLabel.TextColor = mailItemViewModel.Mail.IsRead
                    ? DSConstants.TEXT_COLOR_65
                    : DSConstants.BLACK_ROCK_COLOR;
            }
        }

        private static string BuildDateTypeLabel(Model.Mail.MailSummary model)
        {
            // Under an English current culture, a Wednesday the 5th formats as "Wed 05", producing
            // "Wed 05 - " plus the channel label.
            var date = model.SentDate.ToString("ddd dd").CapitalizeFirst();
            return string.Join(" - ", date, model.DiffusionChannelLabel);
        }
    }
}
