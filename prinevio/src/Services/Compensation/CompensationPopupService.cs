/*
 * Shows the withholding-tax help popup for a payment and turns the pressed button into a result.
 * The message depends on the rate type, and for rated types string.Format inserts the rate. Only
 * the NotConcerned case adds a second button, which lets the user ask to go to attestations.
 */
using System.Threading.Tasks;

using prinevio.Sources.Model.PaymentsAndDebts;
using prinevio.Sources.Pages.Popups;
using prinevio.Sources.Pages.Popups.Configuration;
using static prinevio.Sources.Res.AppResources;
using prinevio.Sources.Services.Popups;

namespace prinevio.Sources.Services.Compensation
{
    public class CompensationPopupService : ICompensationPopupService
    {
        private readonly IPopupService _popupService;

        public CompensationPopupService(IPopupService popupService)
        {
            _popupService = popupService;
        }

        /// <summary>
        /// data must be non-null, because its rate type is read before any popup is built. The
        /// returned task completes only after the popup service's task does.
        /// </summary>
        public async Task<WithholdingTaxHelpResult> ShowWithholdingTaxHelpPopup(PaymentsData data)
        {
            var messageUnderTitle = HelpPopupMessage(data);

            PopupResult result;
            // NotConcerned users get the extra attestations button. Every other rate type,
            // including unknown ones, gets only the close button, with the same image, title and
            // message.
            if (data.WithholdingTaxRateType == WithholdingTaxRateType.NotConcerned)
            {
                var configNotConcerned =
                    new PopupConfiguration(
                        "popup_help_withholding_tax",
                        CompensationPaymentsHelpPopupTitle,
                        messageUnderTitle,
                        new string[]
                        {
                            CompensationPaymentsHelpPopupCloseButton,
                            CompensationPaymentsHelpPopupGoToAttestationsButton
                        });
                result = await _popupService.ShowImagePopup(configNotConcerned);
            }
            else
            {
                var config =
                    new PopupConfiguration(
                        "popup_help_withholding_tax",
                        CompensationPaymentsHelpPopupTitle,
                        messageUnderTitle,
                        new string[]
                        {
                            CompensationPaymentsHelpPopupCloseButton
                        });
                result = await _popupService.ShowImagePopup(config);
            }

            // Button2 can only come from the not-concerned popup, so any other result, including a
            // dismissal, maps to Closed.
            return result == PopupResult.Button2
                ? WithholdingTaxHelpResult.GoToAttestationRequested
                : WithholdingTaxHelpResult.Closed;
        }

        /// <summary>
        /// For Personalized, Depersonalized and Flat, WithholdingTaxRate fills the format
        /// placeholder of the matching resource string. NotConcerned uses a fixed message, and any
        /// other enum value falls back to the multiple-or-unknown message.
        /// </summary>
        private string HelpPopupMessage(PaymentsData data)
        {
            switch (data.WithholdingTaxRateType)
            {
                case WithholdingTaxRateType.Personalized:
                    return string.Format(CompensationPaymentsHelpPopupPersonalizedRateMessage,
                        data.WithholdingTaxRate);
                case WithholdingTaxRateType.Depersonalized:
                    return string.Format(CompensationPaymentsHelpPopupDepersonalizedRateMessage,
                        data.WithholdingTaxRate);
                case WithholdingTaxRateType.Flat:
                    return string.Format(CompensationPaymentsHelpPopupFlatRateMessage, data.WithholdingTaxRate);
                case WithholdingTaxRateType.NotConcerned:
                    return CompensationPaymentsHelpPopupNotConcernedMessage;
                default:
                    return CompensationPaymentsHelpPopupMultipleOrUnknownMessage;
            }
        }
    }
}
