/*
 * Drives the screen shown after a declaration is validated. Every displayed text is rebuilt from
 * the model's current declaration, with resource strings chosen by its registration and payment
 * states. The done action goes on to the attachment page when attachments remain to be sent.
 * Otherwise it returns to root, presents suggestions, signals rating completion and tracks the
 * event, which is the same sequence GoBack runs. The PDF action downloads the proof of declaration
 * inside a modal action and opens it, turning any failure into a log entry and a popup.
 */
using System;
using System.Threading.Tasks;
using System.Windows.Input;
using GalaSoft.MvvmLight;
using GalaSoft.MvvmLight.Command;
using SeldeTo.Core.ActionsManager;
using SeldeTo.Core.Component.Navigation;
using prinevio.Sources.Extensions;
using prinevio.Sources.Model.EnrichedActualization;
using prinevio.Sources.Model.EnrichedActualization.Confirmation;
using prinevio.Sources.Model.EnrichedActualization.Data.Pdf;
using prinevio.Sources.Model.EnrichedActualization.Declaration;
using prinevio.Sources.Model.EnrichedActualization.Managers;
using prinevio.Sources.Model.EnrichedActualization.Suggestions;
using prinevio.Sources.Model.Session;
using prinevio.Sources.Res;
using prinevio.Sources.Services.Authenticated;
using prinevio.Sources.Services.EnrichedActualization.Popups;
using prinevio.Sources.Services.Pdf;
using prinevio.Sources.Services.Popups.Rating;
using prinevio.Sources.Utils;
using prinevio.Sources.Utils.Accessibility;
using NormeZo.LoggerFacade;
using NormeZo.Utils.Collections;
using NormeZo.Utils.Commands;
using NormeZo.Utils.Formaters;

namespace prinevio.Sources.Pages.EnrichedActualization.Confirmation
{
	public class DacConfirmationViewModel : PeViewModelBase, IDacConfirmationViewModel
	{
		private static readonly ILogger Logger = Log.ForContext<DacConfirmationViewModel>();

		private readonly IEnrichedActualizationModel _dacModel;
		private readonly IDacConfirmationPageTracker _tracker;
		private readonly IPdfHelper _pdfHelper;
		private readonly IModalActionsManager _modalActionManager;
		private readonly IEnrichedActualizationPopupService _popupService;
		private readonly IDacPdfDownloadManager _pdfManager;
		private readonly ISuggestionsManager _suggestionsManager;
		private readonly IRatingConfigurationService _ratingConfigurationService;

		private ICommand _doneCommand;
		private ICommand _openPdfCommand;

		public DacConfirmationViewModel(
			ISessionManager session,
			ILoginNavigationService navigationService,
			IEnrichedActualizationModel dacModel,
			IDacConfirmationPageTracker tracker,
			IPdfHelper pdfHelper,
			IModalActionsManager modalActionManager,
			IEnrichedActualizationPopupService popupService,
			IDacPdfDownloadManager pdfManager,
			ISuggestionsManager suggestionsManager,
			IRatingConfigurationService ratingConfigurationService) : base(session, navigationService)
		{
			_dacModel = dacModel;
			_tracker = tracker;
			_pdfHelper = pdfHelper;
			_modalActionManager = modalActionManager;
			_popupService = popupService;
			_pdfManager = pdfManager;
			_suggestionsManager = suggestionsManager;
			_ratingConfigurationService = ratingConfigurationService;
		}

		public override void OnAppearing()
		{
			base.OnAppearing();

			// Recorded as a screen view each time the page appears, not only the first time.
			_tracker.PageLaunched(this);
		}

		/// <summary>
		/// The steps run in order, and each await must finish before the next starts. If navigation
		/// or the suggestions call throws, the rating trigger and the tracking call are skipped.
		/// </summary>
		public override async Task GoBack()
		{
			await NavigationService.GoBackToRoot(true);

			HasSuggestions = await _suggestionsManager.PresentSuggestionsScreenIfNeeded(Declaration);

			_ratingConfigurationService.TriggerActualizationCompletedDone();

			_tracker.AndroidGoBackClicked(this);
		}

		public ICommand DoneCommand
		{
			get
			{
				// The command is created on first read and cached, so bindings always receive the
				// same instance.
				return _doneCommand ?? (_doneCommand = new ExclusiveCommand(async () =>
				{
					// HasJustificatory is true only when a declaration exists and its
					// ToSendAttachments list is not empty. In that case the finishing steps are
					// not run here.
					if (HasJustificatory)
					{
						_tracker.NextButtonClicked(this);

						await NavigationService.NavigateTo("DacConfirmationAttachmentPage", true);
					}
					else
					{
						await NavigationService.GoBackToRoot(true);

						HasSuggestions = await _suggestionsManager.PresentSuggestionsScreenIfNeeded(Declaration);

						_ratingConfigurationService.TriggerActualizationCompletedDone();

						_tracker.DoneClicked(this);
					}
				}));
			}
		}

		public ICommand OpenPdfCommand
		{
			get
			{
				return _openPdfCommand ?? (_openPdfCommand = new ExclusiveCommand(async () =>
				{
					await _modalActionManager.ExecuteModalAction(async () =>
					{
						// Tracked before the try block, so a click is counted even when the
						// download later fails.
						_tracker.DownloadPdfButtonClicked(this);

						try
						{
							PdfFile pdfFile = await _pdfManager.DownloadProofOfDeclarationPdf();

							// Recorded after a successful download but before opening the file, so
							// an exception from OpenPdf still leaves this event sent.
							_tracker.PdfDownloaded(this);

							_pdfHelper.OpenPdf(pdfFile.Data, pdfFile.Name);
						}
						catch (Exception e)
						{
							// Any exception from the download or from opening the file lands here.
							// It is logged, and the error popup is awaited inside the modal
							// action.
							Logger.Error("DacConfirmationViewModel -> OpenPdfCommand ERROR : ", e);

							await _popupService.ShowErrorGettingPdfPopup();
						}

					}, AppResources.Loading);
				}));
			}
		}

		/// <summary>
		/// These texts are recomputed on every read from the current declaration, and nothing is
		/// cached.
		/// </summary>
		public string ConfirmationText => FormatConfirmationText();

		public string AccessibleConfirmationText => FormatAccessibleConfirmationText();

		public string RegistrationDecisionText => FormatRegistrationDecisionText();

		public string AccessibleRegistrationDecisionText => FormatAccessibleRegistrationDecisionText();

		public string PaymentDecisionText => FormatPaymentDecisionText();

		public string AccessiblePaymentDecisionText => PaymentDecisionText.FormatAccessible();

		public IEnrichedActualizationDeclaration Declaration => _dacModel.CurrentDeclaration;

		public bool HasJustificatory => Declaration != null && !Declaration.ToSendAttachments.IsNullOrEmpty();

		public bool IsEmailSent => _dacModel.CurrentDeclaration.User.IsEmailValid;

		public bool HasSuggestions { get; private set; }

		private string FormatConfirmationText()
		{
			// The template first goes through WordingHelper with the period month. It is then
			// filled with the month as argument 0 and the validation date, converted by
			// ToParisTime, as argument 1.
			string keyContainingMonth = WordingHelper.FormatKeyContainingMonthNameWithVowelInFrench(AppResources.EnrichedActualizationConfirmationValidatedMessage, ActualizationMonth);

			return string.Format(keyContainingMonth, ActualizationMonth, Declaration.ValidationDeclarationDate.ToParisTime());
		}

		private string FormatAccessibleConfirmationText()
		{
			string keyContainingMonthForAccessibility = WordingHelper.FormatKeyContainingMonthNameWithVowelInFrench(AppResources.EnrichedActualizationConfirmationValidatedMessage, ActualizationMonth);

			// Unlike the plain version, the template itself is adapted by FormatKeyForAccessible
			// before the same two arguments are filled in.
			keyContainingMonthForAccessibility = keyContainingMonthForAccessibility.FormatKeyForAccessible();

			return string.Format(keyContainingMonthForAccessibility, ActualizationMonth, Declaration.ValidationDeclarationDate.ToParisTime());
		}

		private string FormatRegistrationDecisionText()
		{
			// Stays empty when there is no declaration or when the state is neither MAINTAINED nor
			// SUSPENDED.
			string registrationDecision = string.Empty;

			if (Declaration != null)
			{
				if (Declaration.RegistrationState == RegistrationState.MAINTAINED)
				{
					registrationDecision = AppResources.EnrichedActualizationConfirmationMaintainedRegistrationMessage;
				}
				else if (Declaration.RegistrationState == RegistrationState.SUSPENDED)
				{
					// Index passed to ParameterizedStringFormater to pick the adjective form: 0
					// when IsAFemale returns true, otherwise 1. The adjective fills argument 0 and
					// SuspensionDate fills argument 1.
					int suspendedValue = Declaration.User.IsAFemale() ? 0 : 1;

					registrationDecision = string.Format(AppResources.EnrichedActualizationConfirmationSuspendedRegistrationMessage, ParameterizedStringFormater.Format(AppResources.EnrichedActualizationConfirmationSuspendedRegistrationAdjective, suspendedValue), Declaration.SuspensionDate);
				}
			}

			return registrationDecision;
		}

		private string FormatAccessibleRegistrationDecisionText()
		{
			// Only the suspended case has its own path, because its template must pass through
			// FormatKeyForAccessible before formatting. Every other case reuses the plain text and
			// adapts the finished string.
			if (Declaration != null && Declaration.RegistrationState == RegistrationState.SUSPENDED)
			{
				string registrationDecision = AppResources.EnrichedActualizationConfirmationSuspendedRegistrationMessage;

				registrationDecision = registrationDecision.FormatKeyForAccessible();

				int suspendedValue = Declaration.User.IsAFemale() ? 0 : 1;

				return string.Format(registrationDecision, ParameterizedStringFormater.Format(AppResources.EnrichedActualizationConfirmationSuspendedRegistrationAdjective, suspendedValue), Declaration.SuspensionDate).FormatAccessible();
			}

			return FormatRegistrationDecisionText().FormatAccessible();
		}

		private string FormatPaymentDecisionText()
		{
			// Example: BLOCKED with IsContactNeeded false gives the without-contact message, and
			// TEMPORARY gives the temporary message. Any other state, or a null declaration, gives
			// an empty string.
			string paymentDecision = string.Empty;

			if (Declaration != null)
			{
				if (Declaration.PaymentState == PaymentState.BLOCKED)
				{
					if (Declaration.IsContactNeeded)
					{
						paymentDecision = AppResources.EnrichedActualizationConfirmationBlockedPaymentWithContactMessage;
					}
					else
					{
						paymentDecision = AppResources.EnrichedActualizationConfirmationBlockedPaymentWithoutContactMessage;
					}
				}
				else if (Declaration.PaymentState == PaymentState.TEMPORARY)
				{
					paymentDecision = AppResources.EnrichedActualizationConfirmationTemporaryPaymentMessage;
				}
			}

			return paymentDecision;
		}

		/// <summary>
		/// The period start date serves as the actualization month in both confirmation texts.
		/// </summary>
		private DateTime ActualizationMonth => Declaration.DeclarationPeriodStartDate;
	}
}
