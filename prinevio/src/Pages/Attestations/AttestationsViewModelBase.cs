/*
 * Base view model for an attestation screen: it holds the selected AttestationData, exposes flags
 * derived from it for binding, and runs two user actions, opening the attestation as a PDF and
 * asking for it by post. Setting Attestation re-raises change notifications for the flags so bound
 * views refresh. Both actions run their service call inside a modal action with a loading message,
 * and only call the model when the session is valid and the user is logged in; otherwise the
 * action yields null, which is handled as a technical error. Failures appear as dialogs, and the
 * attestation type decides which functional-error message is shown.
 */
using System;
using System.Threading.Tasks;
using SeldeTo.Connect;
using NormeZo.Commons.Configurations;
using prinevio.Sources.Model.Attestations;
using prinevio.Sources.Model.Attestations.Enum;
using prinevio.Sources.Model.Session;
using prinevio.Sources.Res;
using prinevio.Sources.Services.Attestations.Dto;
using prinevio.Sources.Services.Authenticated;
using prinevio.Sources.Services.Compensation.Exceptions;
using prinevio.Sources.Services.Pdf;
using NormeZo.Dialogs;
using NormeZo.LoggerFacade;
using NormeZo.Utils.Commands;
using NormeZo.Utils.Extensions.Strings;
using SeldeTo.Core.ActionsManager;
using NormeZo.Forms.Extras.DeviceProxies;

namespace prinevio.Sources.Pages.Attestations
{
	public class AttestationsViewModelBase : PeViewModelBase
	{
        private readonly ILogger Logger = Log.ForContext<AttestationsViewModelBase>();

        protected readonly IDialogManager _dialogManager;
        private readonly IAttestations _model;
        private readonly IPdfHelper _pdfHelper;
        /// <summary>
        /// Told through PageLaunched just before a PDF is opened from this view model.
        /// </summary>
        private readonly AttestationsOpenPdfTracker _pdfTracker;
        private readonly IModalActionsManager _modalActionManager;
        private readonly IDeviceProxyService _deviceProxy;

        /// <summary>
        /// Created lazily on the first read of ShowHelpPopup and reused afterwards.
        /// </summary>
        private ExclusiveCommand _showHelpPopup;

        private AttestationData _attestationData;

        public AttestationsViewModelBase(ISessionManager session, ILoginNavigationService navigationService, IDialogManager dialogManager, IAttestations model, IPdfHelper pdfHelper, IModalActionsManager modalActionManager, IDeviceProxyService deviceProxy, AttestationsOpenPdfTracker pdfTracker) : base(session, navigationService)
        {
            _dialogManager = dialogManager;
            _model = model;
            _pdfHelper = pdfHelper;
            _pdfTracker = pdfTracker;
            _modalActionManager = modalActionManager;
            _deviceProxy = deviceProxy;
        }

		/// <summary>
		/// Virtual so subclasses can raise notifications for their own members; the Attestation
		/// setter calls it on every assignment, even when the same value is set again.
		/// </summary>
		public virtual void UpdateScreen()
        {
            RaisePropertyChanged(() => IsDownloadPdfEnabled);
            RaisePropertyChanged(() => IsLastPaymentAvailable);
            RaisePropertyChanged(() => IsOneMonthPaymentAvailable);
        }

        public AttestationData Attestation
        {
            get
            {
                return _attestationData;
            }
            set
            {
                _attestationData = value;
                UpdateScreen();
            }
        }

        /// <summary>
        /// False when no attestation is set or when it is post-only, so download is offered only
        /// for attestations that have a PDF.
        /// </summary>
        public bool IsDownloadPdfEnabled => Attestation != null && !Attestation.IsPostOnly;

        /// <summary>
        /// This and IsOneMonthPaymentAvailable use the same test: true for PAYMENT and LAST_PAYMENT
        /// only.
        /// </summary>
        public bool IsLastPaymentAvailable => Attestation != null && IsPaymentType();

        public bool IsOneMonthPaymentAvailable => Attestation != null && IsPaymentType();

        /// <summary>
        /// Requires a non-null Attestation; both callers check this first, and the &amp;&amp; in
        /// their expressions stops evaluation before this method runs.
        /// </summary>
        private bool IsPaymentType()
        {
            return Attestation.AttestationType == AttestationType.PAYMENT
                   || Attestation.AttestationType == AttestationType.LAST_PAYMENT;
        }

        /// <summary>
        /// Shows the attestation's HelpText in a dialog titled with HelpTitle.
        /// </summary>
        public ExclusiveCommand ShowHelpPopup => _showHelpPopup ?? (_showHelpPopup = new ExclusiveCommand(async () =>
        {
            await _dialogManager.ShowMessageAsync(Attestation.HelpText, Attestation.HelpTitle);
        }));

        protected async Task DownloadPdf()
        {
            try
            {
                AttestationPdfResponseDto response;
                // The lambda's return value becomes response. A null from an invalid session and a
                // response without a PDF both lead to the same technical-error path below.
                response = await _modalActionManager.ExecuteModalAction<AttestationPdfResponseDto>(async () =>
                {
                    if (Session.IsSessionValid() && IsLoggedIn)
                    {
                        AttestationPdfResponseDto responseDto = await _model.GetAttestationPdf(Attestation);
                        if (responseDto != null && responseDto.PDF != null)
                        {
                            // Runs only when a PDF payload came back, so the tracker never records
                            // a launch that opened nothing.
                            _pdfTracker.PageLaunched(this);
                            // The file name is the attestation's FileName plus an extension, e.g.
                            // "summary" becomes "summary.pdf".
                            _pdfHelper.OpenPdf(responseDto.PDF, $"{Attestation.FileName}.pdf");
                        }
                        return responseDto;
                    }

                    return null;
                }, AppResources.Loading);

                if (response == null || response.PDF == null)
                {
                    await ShowTechnicalError();
                }
            }
            catch (OperationCanceledException)
            {
                Logger.Info("AttestationsViewModelBase->DownloadPdf : GetAttestationPdf was cancelled by user");
            }
            catch (AttestationsServiceException)
            {
                await ShowTechnicalError();
            }
            catch (AttestationsNotExistException)
            {
                await ShowFunctionalError();
            }
        }

        /// <summary>
        /// The optional callback receives the user's choice as soon as the confirmation dialog
        /// closes, whether confirmed or cancelled, and before any request is sent.
        /// </summary>
        protected async Task SendAttestationByPost(Action<bool> afterHidePopupCallBack = null)
        {
            // With no attestation there is nothing to send, so no dialog is shown and the callback
            // is not invoked.
            if (Attestation == null)
            {
                return;
            }

            string attestationTitle = Attestation.Title.MinimizeFirst();
            string message = string.Format(AppResources.AttestationsSendByPostConfirmationPopupMessage, attestationTitle);
            bool sendAttestationByPostConfirmed = await _dialogManager.ShowMessageAsync(message
                                              , AppResources.AttestationsSendByPostConfirmationPopupTitle
                                              , AppResources.AttestationsSendByPostConfirmationPopupButtonOk
                                              , AppResources.AttestationsSendByPostConfirmationPopupButtonCancel);

            afterHidePopupCallBack?.Invoke(sendAttestationByPostConfirmed);

            // Cancelling the confirmation ends here without calling the service.
            if (!sendAttestationByPostConfirmed)
            {
                return;
            }
            try
            {
                AttestationByPostResponseDto response;
                response = await _modalActionManager.ExecuteModalAction<AttestationByPostResponseDto>(async () =>
                {
                    if (Session.IsSessionValid() && IsLoggedIn)
                    {
                        return await _model.SendAttestationByPost(Attestation);
                    }
                    return null;
                }, AppResources.Loading);

                // Success requires a non-null response whose IsSuccess is true; a null from an
                // invalid session or a failed result both show the technical error.
                if (response != null && response.IsSuccess)
                {
                    // The current attestation is passed as the navigation parameter to the
                    // confirmation page.
                    await NavigationService.NavigateTo("AttestationsConfirmationPage", true, false, Attestation);
                }
                else
                {
                    await ShowTechnicalError();
                }
            }
            catch (OperationCanceledException)
            {
                Logger.Info("AttestationsViewModelBase->SendAttestationByPost : SendAttestationByPost was cancelled by user");
            }
            catch (AttestationsServiceException)
            {
                await ShowTechnicalError();
            }
            catch (AttestationsNotExistException)
            {
                await ShowFunctionalError();
            }
        }

        private async Task ShowTechnicalError()
        {
            await _dialogManager.ShowMessageAsync(AppResources.AttestationsTechnicalErrorPopupMessage
                                      , AppResources.AttestationsTechnicalErrorPopupTitle
                                      , AppResources.AttestationsTechnicalErrorPopupButton);

            // Navigating back is queued on the main thread after the user has dismissed the
            // dialog, returning to the attestation list.
            _deviceProxy.BeginInvokeOnMainThread(async () =>
            {
                await NavigationService.GoBack("AttestationsListPage", true);
            });
        }

        private async Task ShowAttestationSimpleFunctionalError()
        {
            // The title is lower-cased before being inserted into the message format.
            string message = string.Format(AppResources.AttestationsSimpleFunctionalErrorPopupMessage, Attestation.Title.ToLower());
            await _dialogManager.ShowMessageAsync(message
                , AppResources.AttestationsSimpleFunctionalErrorPopupTitle
                , AppResources.AttestationsSimpleFunctionalErrorPopupButton);

            // After this message the screen also returns to the attestation list, like the
            // technical error.
            _deviceProxy.BeginInvokeOnMainThread(async () =>
            {
                await NavigationService.GoBack("AttestationsListPage", true);
            });
        }

        /// <summary>
        /// Unlike the simple variant, this one does not navigate back, so the user stays on the
        /// current page after closing the dialog.
        /// </summary>
        private async Task ShowAttestationWithPeriodFunctionalError()
        {
            string message = string.Format(AppResources.AttestationsWithPeriodFunctionalErrorPopupMessage, Attestation.Title.ToLower());
            await _dialogManager.ShowMessageAsync(message
                                                , AppResources.AttestationsWithPeriodFunctionalErrorPopupTitle
                                                , AppResources.AttestationsWithPeriodFunctionalErrorPopupButton);
        }

        /// <summary>
        /// PAYMENT, LAST_PAYMENT, COMPENSATION_PERIOD and WITHHOLDING_TAX get the period message,
        /// which keeps the user on the page; TAX, PENSION_FUND, SITUATION, REGISTRATION_PERIOD and
        /// FRANK_JOB get the simple message, which then goes back to the list. A type not listed
        /// shows nothing, and a null attestation falls back to the technical error.
        /// </summary>
        private async Task ShowFunctionalError()
        {
            if (Attestation != null)
            {
                switch (Attestation.AttestationType)
                {
                    case AttestationType.PAYMENT:
                        await ShowAttestationWithPeriodFunctionalError();
                        break;
                    case AttestationType.LAST_PAYMENT:
                        await ShowAttestationWithPeriodFunctionalError();
                        break;
                    case AttestationType.COMPENSATION_PERIOD:
                        await ShowAttestationWithPeriodFunctionalError();
                        break;
                    case AttestationType.TAX:
                        await ShowAttestationSimpleFunctionalError();
                        break;
                    case AttestationType.PENSION_FUND:
                        await ShowAttestationSimpleFunctionalError();
                        break;
                    case AttestationType.SITUATION:
                        await ShowAttestationSimpleFunctionalError();
                        break;
                    case AttestationType.REGISTRATION_PERIOD:
                        await ShowAttestationSimpleFunctionalError();
                        break;
                    case AttestationType.FRANK_JOB:
                        await ShowAttestationSimpleFunctionalError();
                        break;
                    case AttestationType.WITHHOLDING_TAX:
                        await ShowAttestationWithPeriodFunctionalError();
                        break;
                }
            }
            else
            {
                await ShowTechnicalError();
            }
        }
    }
}
