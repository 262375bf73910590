/*
 * Backs the screen shown after an attestation request, building its confirmation texts from the
 * assigned Attestation and routing the back, list and home actions. Each user action first reports
 * to the tracker and then navigates through the base class's NavigationService. The page launch is
 * tracked from OnAppearing, so it is reported again each time the page reappears. Both text
 * properties are computed from Attestation, which is why its setter raises change notifications
 * for them.
 */
using System.Threading.Tasks;
using prinevio.Sources.Model.Attestations;
using prinevio.Sources.Model.Attestations.Enum;
using prinevio.Sources.Model.Session;
using prinevio.Sources.Res;
using prinevio.Sources.Services.Authenticated;
using NormeZo.Utils.Commands;
using NormeZo.Utils.Extensions.Strings;

namespace prinevio.Sources.Pages.Attestations.Confirmation
{
    public class AttestationsConfirmationViewModel : PeViewModelBase
    {
        private readonly AttestationsConfirmationPageTracker _tracker;
        private AttestationData _attestationData;
        private ExclusiveCommand _goToAttestationsListCommand;
        private ExclusiveCommand _goToHomeCommand;

        public AttestationsConfirmationViewModel(
            ISessionManager session, 
            ILoginNavigationService navigationService, 
            AttestationsConfirmationPageTracker tracker) 
            : base(session, navigationService)
        {
            _tracker = tracker;
        }

        public override void OnAppearing()
        {
            base.OnAppearing();
            SendEvent();
        }

        public override async Task GoBack()
        {
            _tracker.GoBackClicked(this);

            // When Attestation is null, only the tracking call runs and no navigation happens.
            if (Attestation != null)
            {
                // PAYMENT, LAST_PAYMENT and COMPENSATION_PERIOD go back one step. TAX,
                // PENSION_FUND, SITUATION, REGISTRATION_PERIOD and FRANK_JOB return to
                // AttestationsListPage. Any other type falls through to the base GoBack.
                switch (Attestation.AttestationType)
                {
                    case AttestationType.PAYMENT:
                        await NavigationService.GoBack(true);
                        break;
                    case AttestationType.LAST_PAYMENT:
                        await NavigationService.GoBack(true);
                        break;
                    case AttestationType.COMPENSATION_PERIOD:
                        await NavigationService.GoBack(true);
                        break;
                    case AttestationType.TAX:
                        await NavigationService.GoBack("AttestationsListPage", true);
                        break;
                    case AttestationType.PENSION_FUND:
                        await NavigationService.GoBack("AttestationsListPage", true);
                        break;
                    case AttestationType.SITUATION:
                        await NavigationService.GoBack("AttestationsListPage", true);
                        break;
                    case AttestationType.REGISTRATION_PERIOD:
                        await NavigationService.GoBack("AttestationsListPage", true);
                        break;
                    case AttestationType.FRANK_JOB:
                        await NavigationService.GoBack("AttestationsListPage", true);
                        break;
                    default:
                        await base.GoBack();
                        break;
                }
            }
        }

        private void SendEvent()
        {
            _tracker.PageLaunched(this);
        }

        public AttestationData Attestation
        {
            get => _attestationData;
            set
            {
                _attestationData = value;
                // The text properties are computed and have no setters of their own, so these
                // notifications are what refresh their bindings after Attestation changes.
                RaisePropertyChanged(() => ConfirmationText);
                RaisePropertyChanged(() => ConfirmationTextComplementary);
            }
        }

        public string ConfirmationText => Attestation != null ? AppResources.AttestationsConfirmationText : null;
        /// <summary>
        /// The attestation's Title passes through MinimizeFirst before it fills the resource format
        /// string; the result is null while Attestation is unset.
        /// </summary>
        public string ConfirmationTextComplementary => Attestation != null ? string.Format(
                AppResources.AttestationsConfirmationTextComplementary,
                Attestation.Title.MinimizeFirst()
                ) : null;

        /// <summary>
        /// Created on first read and then cached, so every binding gets the same command instance.
        /// </summary>
        public ExclusiveCommand GoToAttestationsListCommand => _goToAttestationsListCommand ?? (_goToAttestationsListCommand = new ExclusiveCommand(async() =>
        {
            _tracker.GoToAttestationsListClicked(this);
            await NavigationService.GoBack("AttestationsListPage", true);
        }));

        public ExclusiveCommand GoToHomeCommand => _goToHomeCommand ?? (_goToHomeCommand = new ExclusiveCommand(async() =>
        {
            _tracker.GoToHomeClicked(this);
            // Returns to the root page, unlike the list command, which stops at
            // AttestationsListPage.
            await NavigationService.GoBackToRoot(true);
        }));
    }
}
