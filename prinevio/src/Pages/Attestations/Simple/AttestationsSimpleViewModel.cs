/*
 * Drives the simple attestations page on top of AttestationsViewModelBase, which supplies
 * Attestation, the PDF download, post sending and navigation back. This subclass picks the page
 * texts and button label depending on whether the attestation is post only. It reports the page
 * launch and each button action to the page tracker. After base.UpdateScreen runs, UpdateScreen
 * raises property-changed for the derived texts so bindings read them again.
 */
using Plugin.Vibrate.Abstractions;
using SeldeTo.Analytics;
using SeldeTo.Core.ActionsManager;
using prinevio.Sources.Model.Attestations;
using prinevio.Sources.Model.Session;
using prinevio.Sources.Res;
using prinevio.Sources.Services.Attestations;
using prinevio.Sources.Services.Authenticated;
using prinevio.Sources.Services.Pages;
using prinevio.Sources.Services.Pdf;
using System;
using System.Threading.Tasks;
using NormeZo.Dialogs;
using NormeZo.Forms.Extras.DeviceProxies;
using NormeZo.Logging;
using NormeZo.Utils.Commands;
using NormeZo.Utils.Extensions.Strings;
using Xamarin.Forms;

namespace prinevio.Sources.Pages.Attestations.Simple
{
    public class AttestationsSimpleViewModel
        : AttestationsViewModelBase
    {
        private readonly AttestationsSimplePageTracker _tracker;

        private ExclusiveCommand _getAttestationPdfCommand;
        private ExclusiveCommand _getAttestationPostCommand;

        public AttestationsSimpleViewModel(
            ISessionManager session,
            ILoginNavigationService navigationService,
            AttestationsSimplePageTracker tracker,
            IDialogManager dialogManager,
            IAttestations model,
            IPdfHelper pdfHelper,
            IModalActionsManager modalActionManager,
            IDeviceProxyService deviceProxy,
            AttestationsOpenPdfTracker pdfTracker)
            :base(session, navigationService, dialogManager, model, pdfHelper, modalActionManager, deviceProxy, pdfTracker)
        {
            _tracker = tracker;
        }

        /// <summary>
        /// The base runs first. The launch is then reported on every appearance, not only the
        /// first, so coming back to the page logs it again.
        /// </summary>
        public override void OnAppearing()
        {
            base.OnAppearing();
            SendEvent();
        }

        private void SendEvent()
        {
            _tracker.PageLaunched(this);
        }

        /// <summary>
        /// The four text properties are computed from Attestation on each read and raise no change
        /// events themselves. Without these calls, bound labels would keep their old values.
        /// </summary>
        public override void UpdateScreen()
        {
            base.UpdateScreen();

            RaisePropertyChanged(() => AttestationText);
            RaisePropertyChanged(() => AttestationTitle);
            RaisePropertyChanged(() => AttestationTextComplementary);
            RaisePropertyChanged(() => AttestationPostButtonText);
        }

        public string AttestationText =>
            Attestation == null ? null :
            Attestation.IsPostOnly ? AppResources.AttestationsSimplePostOnlyText :
            AppResources.AttestationsSimpleText;

        /// <summary>
        /// Unlike the other texts, this falls back to the standard label instead of null when there
        /// is no attestation, so the button always has text.
        /// </summary>
        public string AttestationPostButtonText =>
           Attestation != null && Attestation.IsPostOnly ?
           AppResources.AttestationsPostOnlyButtonLabel :
           AppResources.AttestationsPostButtonLabel;

        public string AttestationTextComplementary
        {
            get
            {
                if (Attestation == null)
                    return null;

                // The post-only case uses a different complementary pattern, just as
                // AttestationText does.
                string pattern = Attestation.IsPostOnly ? 
                    AppResources.AttestationsSimplePostOnlyTextComplementary :
                    AppResources.AttestationsSimpleTextComplementary;

                // The title fills the pattern's format arguments after MinimizeFirst.
                // AttestationTitle applies CapitalizeFirst to the same title instead.
                return string.Format(pattern, Attestation.Title.MinimizeFirst());
            }
        }

        public string AttestationTitle => Attestation != null && Attestation.Title != null ?
            Attestation.Title.CapitalizeFirst() :
            null;

        /// <summary>
        /// The command is created on first read and then reused. The click is tracked before the
        /// download starts, so it is logged whatever the download's outcome.
        /// </summary>
        public ExclusiveCommand GetAttestationPdfCommand => 
            _getAttestationPdfCommand ?? (
                _getAttestationPdfCommand = new ExclusiveCommand(async () => {
                    _tracker.PdfButtonClicked(this);
                    await DownloadPdf();
                }
            ));


        public ExclusiveCommand GetAttestationPostCommand => 
            _getAttestationPostCommand ?? (
                _getAttestationPostCommand = new ExclusiveCommand(async () => {
                    // The post click is tracked only when the callback passed to
                    // SendAttestationByPost gets true. If it gets false, nothing is logged.
                    await SendAttestationByPost((confirm) => {
                        if(confirm)
                            _tracker.PostButtonClicked(this);
                    });
                }
            ));

        /// <summary>
        /// Tracks the go-back before delegating and returns the base task unchanged, so callers
        /// await the base navigation.
        /// </summary>
        public override Task GoBack()
        {
            _tracker.GoBackButtonClicked(this);
            return base.GoBack();
        }
    }
}
