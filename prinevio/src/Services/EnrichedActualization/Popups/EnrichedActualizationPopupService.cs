/*
 * Builds every popup of the declaration flow on top of IPopupService. Each method fills a
 * PopupConfiguration with an illustration, localized title and message, and button labels, shows
 * it with ShowImagePopup and, where a choice matters, maps the returned PopupResult to a
 * flow-specific result or a bool. The mappings take Button1 and Button2 to mean the first and
 * second entry of buttonLabels, so the order of labels and the checks must change together.
 * Information-only popups hand back the service's task unchanged. The last two methods forward
 * popup state and dismissal to the same underlying service.
 */
using Newtonsoft.Json.Linq;
using prinevio.Sources.Pages.Popups;
using prinevio.Sources.Pages.Popups.Configuration;
using prinevio.Sources.Res;
using prinevio.Sources.Services.Popups;
using System;
using System.Threading.Tasks;
using Xamarin.Forms;

namespace prinevio.Sources.Services.EnrichedActualization.Popups
{
	public class EnrichedActualizationPopupService : IEnrichedActualizationPopupService
	{
		/// <summary>
		/// The only dependency and the only state; every popup, the displayed-popup check and the
		/// dismissal go through this instance.
		/// </summary>
		private readonly IPopupService _popupService;

		public EnrichedActualizationPopupService(IPopupService popupService)
		{
			_popupService = popupService;
		}

		/// <summary>
		/// Uses the default required-field texts. ShowPreloadedRequiredFieldsErrorPopup reuses the
		/// overload below with other texts, so both share one look and one button.
		/// </summary>
		public Task ShowRequiredFieldsErrorPopup()
		{
			return ShowRequiredFieldsErrorPopup(
				AppResources.EnrichedActualizationRequiredFieldPopupTitle,
				AppResources.EnrichedActualizationRequiredFieldPopupMessage);
		}

		/// <summary>
		/// Single-button popup whose result is not read. The task is returned without await, so the
		/// caller awaits the popup service's own task.
		/// </summary>
		public Task ShowRequiredFieldsErrorPopup(string title, string message)
		{
			var popupConfiguration = new PopupConfiguration(
				imageSource: "illustration_error_popup_woman.png",
				title: title,
				message: message,
				buttonLabels: new[]
				{
					AppResources.EnrichedActualizationRequiredFieldPopupButton
				});

			return _popupService.ShowImagePopup(popupConfiguration);
		}

		public Task ShowIncompleteMyActivitiesAnswerPopup()
		{
			return ShowIncompleteAnswerPopup(AppResources.EnrichedActualizationIncompleteMyActivitiesAnswerPopupMessage);
		}
		
		public Task ShowIncompleteSpecialSituationsAnswerPopup()
		{
			return ShowIncompleteAnswerPopup(AppResources.EnrichedActualizationIncompleteSpecialSituationsAnswerPopupMessage);
		}

		/// <summary>
		/// Shared by the two incomplete-answer methods above, which differ only in message; title,
		/// image and button stay the same.
		/// </summary>
		private Task ShowIncompleteAnswerPopup(string message)
		{
			var popupConfiguration = new PopupConfiguration(
				imageSource: "illustration_error_popup_woman.png",
				title: AppResources.EnrichedActualizationIncompleteAnswerPopupTitle,
				message: message,
				buttonLabels: new[]
				{
					AppResources.EnrichedActualizationIncompleteAnswerPopupButton
				});

			return _popupService.ShowImagePopup(popupConfiguration);
		}

		public Task ShowErrorGettingPdfPopup()
		{
			var popupConfiguration = new PopupConfiguration(
				imageSource: "illustration_error_popup_woman.png",
				title: AppResources.DacConfirmationPdfNotDownloadedTitle,
				message: AppResources.DacConfirmationPdfNotDownloadedMessage,
				buttonLabels: new[]
				{
					AppResources.DacConfirmationPdfNotDownloadedButton
				})
			{ HasCancelButton = false };

			return _popupService.ShowImagePopup(popupConfiguration);
		}

		public async Task<FinishLaterPopupResult> ShowFinishLaterPopup(DateTime periodEndDate)
		{
			var popupConfiguration = new PopupConfiguration(
				imageSource: "enriched_actualization_popup_finish_later.png",
				title: AppResources.EnrichedActualizationFinishLaterPopupTitle,
				message: string.Format(AppResources.EnrichedActualizationFinishLaterPopupMessage, periodEndDate),
				buttonLabels: new[]
				{
					AppResources.EnrichedActualizationFinishLaterPopupExitButton,
					AppResources.EnrichedActualizationFinishLaterPopupSaveAndExitButton
				});

			var popupResult = await _popupService.ShowImagePopup(popupConfiguration);
			// The first label (exit) gives QuitWithoutSaving, the second (save and exit) gives
			// SaveAndQuit, and any other result, such as a cancel, gives Cancel.
			switch (popupResult)
			{
				case PopupResult.Button1:
					return FinishLaterPopupResult.QuitWithoutSaving;
				case PopupResult.Button2:
					return FinishLaterPopupResult.SaveAndQuit;
				default:
					return FinishLaterPopupResult.Cancel;
			}
		}

		public async Task<RetryPopupResult> ShowSaveErrorPopup()
		{
			var popupConfiguration = new PopupConfiguration(
				imageSource: "illustration_error_popup_man.png",
				title: AppResources.EnrichedActualizationSaveErrorPopupTitle,
				message: AppResources.EnrichedActualizationSaveErrorPopupMessage,
				buttonLabels: new[]
				{
					AppResources.EnrichedActualizationSaveErrorPopupExitButton,
					AppResources.EnrichedActualizationSaveErrorPopupRetryButton
				});

			var popupResult = await _popupService.ShowImagePopup(popupConfiguration);
			// The first label (exit) gives ExitWithoutSaving, the second gives Retry, and any
			// other result falls back to Cancel, so callers must handle all three.
			switch (popupResult)
			{
				case PopupResult.Button1:
					return RetryPopupResult.ExitWithoutSaving;
				case PopupResult.Button2:
					return RetryPopupResult.Retry;
				default:
					return RetryPopupResult.Cancel;
			}
		}

		public async Task<BlockingErrorPopupResult> ShowBlockingErrorPopup(string errorMessage)
		{
			var popupConfiguration = new PopupConfiguration(
				imageSource: "illustration_error_popup_man.png",
				title: AppResources.EnrichedActualizationBlockingErrorPopupTitle,
				message: errorMessage,
				buttonLabels: new[]
				{
					AppResources.EnrichedActualizationBlockingErrorPopupOkButton
				})
			{ HasCancelButton = false };

			var popupResult = await _popupService.ShowImagePopup(popupConfiguration);
			// Only the single OK button gives OK; any other outcome is reported as Cancel even
			// though the configuration disables the cancel button.
			if (popupResult == PopupResult.Button1)
			{
				return BlockingErrorPopupResult.OK;
			}

			return BlockingErrorPopupResult.Cancel;
		}

		public Task ShowMaxPeriodCountReachedPopup()
		{
			var popupConfiguration = new PopupConfiguration(
				imageSource: "illustration_error_popup_woman.png",
				title: AppResources.EnrichedActualizationMyActivitiesPeriodMaxPeriodPopupTitle,
				message: AppResources.EnrichedActualizationMyActivitiesPeriodMaxPeriodPopupMessage,
				buttonLabels: new[]
				{
					AppResources.EnrichedActualizationMyActivitiesPeriodMaxPeriodPopupOkButton
				});

			return _popupService.ShowImagePopup(popupConfiguration);
		}

		/// <summary>
		/// The confirmations here return true only for Button2, the confirm label placed second;
		/// the cancel label or any other close returns false.
		/// </summary>
		public async Task<bool> ShowQuestionClearConfirmationPopup()
		{
			var popupConfiguration = new PopupConfiguration(
				imageSource: "illustration_confirmation_popup_man",
				title: AppResources.EnrichedActualizationQuestionClearPopupTitle,
				message: AppResources.EnrichedActualizationQuestionClearPopupMessage,
				buttonLabels: new[]
				{
					AppResources.EnrichedActualizationQuestionClearPopupCancelButton,
					AppResources.EnrichedActualizationQuestionClearPopupConfirmButton
				});

			var popupResult = await _popupService.ShowImagePopup(popupConfiguration);
			return popupResult == PopupResult.Button2;
		}

		public async Task<bool> ShowQuestionContestConfirmationPopup()
		{
			var popupConfiguration = new PopupConfiguration(
				imageSource: "dac_preloaded_contest_popup_image",
				title: AppResources.EnrichedActualizationQuestionContestConfirmationPopupTitle,
				message: AppResources.EnrichedActualizationQuestionContestConfirmationPopupMessage,
				buttonLabels: new[]
				{
					AppResources.EnrichedActualizationQuestionContestConfirmationPopupCancelButton,
					AppResources.EnrichedActualizationQuestionContestConfirmationPopupConfirmButton
				});

			var popupResult = await _popupService.ShowImagePopup(popupConfiguration);
			return popupResult == PopupResult.Button2;
		}

		public async Task<bool> ShowDetailDeletionConfirmationPopup()
		{
			var popupConfiguration = new PopupConfiguration(
				imageSource: "illustration_confirmation_popup_man",
				title: AppResources.EnrichedActualizationDetailDeletePopupTitle,
				message: AppResources.EnrichedActualizationDetailDeletePopupMessage,
				buttonLabels: new[]
				{
					AppResources.EnrichedActualizationDetailDeletePopupCancelButton,
					AppResources.EnrichedActualizationDetailDeletePopupConfirmButton
				});

			var popupResult = await _popupService.ShowImagePopup(popupConfiguration);
			return popupResult == PopupResult.Button2;
		}
		
		public async Task<bool> ShowDetailStopProcessPopup()
		{
			var popupConfiguration = new PopupConfiguration(
				imageSource: "illustration_error_popup_woman.png",
				title: AppResources.EnrichedActualizationDetailStopProcessPopupTitle,
				message: AppResources.EnrichedActualizationDetailStopProcessPopupMessage,
				buttonLabels: new[]
				{
					AppResources.EnrichedActualizationDetailStopProcessPopupCancelButton,
					AppResources.EnrichedActualizationDetailStopProcessPopupOkButton
				});

			var popupResult = await _popupService.ShowImagePopup(popupConfiguration);
			return popupResult == PopupResult.Button2;
		}

		public Task ShowPreloadedRequiredFieldsErrorPopup()
		{
			return ShowRequiredFieldsErrorPopup(
				AppResources.DacPreloadedRequiredFieldPopupTitle,
				AppResources.DacPreloadedRequiredFieldPopupMessage);
		}

		/// <summary>
		/// The flag picks between two messages under the same title. Unlike the other
		/// confirmations, the main action is the first label, marked by MainButtonIndex = 0, so
		/// success is Button1.
		/// </summary>
		public async Task<bool> ShowPreloadedActivityContestationPopup(bool isDeclarationPriorToHiring)
		{
			var message = isDeclarationPriorToHiring
				? AppResources.DacPreloadedActivityDeclarationPriorToHiringPopupMessage
				: AppResources.DacPreloadedActivityKnownByPEContestPopupMessage;

			var popupConfiguration = new PopupConfiguration(
				imageSource: "dac_preloaded_contest_popup_image",
				title: AppResources.DacPreloadedActivityContestPopupTitle,
				message: message,
				buttonLabels: new[]
				{
					AppResources.DacPreloadedActivityContestPopupMainButtonLabel,
					AppResources.DacPreloadedActivityContestPopupSecondaryButtonLabel
				})
			{
				// Start alignment, used for several of the longer messages below as well.
				MessageHorizontalAlignment = TextAlignment.Start,
				MainButtonIndex = 0
			};

			var popupResult = await _popupService.ShowImagePopup(popupConfiguration);
			return popupResult == PopupResult.Button1;
		}

		public async Task<bool> ShowAttributeContestationConfirmationPopup()
		{
			var popupConfiguration = new PopupConfiguration(
				imageSource: "dac_preloaded_contest_popup_image",
				title: AppResources.DacPreloadedAttributeContestationPopupTitle,
				message: AppResources.DacPreloadedAttributeContestationPopupMessage,
				buttonLabels: new[]
				{
					AppResources.Cancel,
					AppResources.DacPreloadedAttributeContestationPopupContestButton
				});

			var popupResult = await _popupService.ShowImagePopup(popupConfiguration);
			return popupResult == PopupResult.Button2;
		}

		/// <summary>
		/// Help popup with a single OK label, a start-aligned message, and the first button marked
		/// as main.
		/// </summary>
		public async Task<bool> ShowMyJobSearchHelpPopup()
		{
			var popupConfiguration = new PopupConfiguration(
				imageSource: "help_illustration_2",
				title: AppResources.DacMyJobSearchHelpPopupTitle,
				message: AppResources.DacMyJobSearchHelpPopupMessage,
				buttonLabels: new[]
				{
					AppResources.Ok
				})
			{
				MessageHorizontalAlignment = TextAlignment.Start,
				MainButtonIndex = 0
			};

			var popupResult = await _popupService.ShowImagePopup(popupConfiguration);
			return popupResult == PopupResult.Button2;
		}

		/// <summary>
		/// The caller supplies title, message and the label of the main action. That label is
		/// placed second, so true means the caller's action was chosen and Cancel or any other
		/// close gives false.
		/// </summary>
		public async Task<bool> ShowSpecialSituationsContestationConfirmationPopup(
			string title,
			string message,
			string mainActionLabel)
		{
			var popupConfiguration = new PopupConfiguration(
				imageSource: "dac_preloaded_contest_popup_image",
				title: title,
				message: message,
				buttonLabels: new[]
				{
					AppResources.Cancel,
					mainActionLabel
				})
			{
				MessageHorizontalAlignment = TextAlignment.Start
			};

			var popupResult = await _popupService.ShowImagePopup(popupConfiguration);
			return popupResult == PopupResult.Button2;
		}

		/// <summary>
		/// Informational popup with one OK button; the task is returned as is and no result is
		/// read.
		/// </summary>
		public Task ShowCannotUncontestMaternityLeavePopup()
		{
			var popupConfiguration = new PopupConfiguration(
				imageSource: "illustration_error_popup_woman.png",
				title: AppResources.DacSpecialSituationsLeaveCannotUncontestPopupTitle,
				message: AppResources.DacSpecialSituationsLeaveCannotUncontestPopupMessage,
				buttonLabels: new[]
				{
					AppResources.Ok
				})
			{
				MessageHorizontalAlignment = TextAlignment.Start
			};

			return _popupService.ShowImagePopup(popupConfiguration);
		}

		/// <summary>
		/// Delegates to the popup service, so it also reflects popups opened through it from
		/// elsewhere.
		/// </summary>
		public bool HasPopupDisplayed()
		{
			return _popupService.HasPopupDisplayed();
		}

		/// <summary>
		/// Calls DismissAll, so it closes every popup the underlying service shows, not only those
		/// opened here.
		/// </summary>
		public Task DismissPopup()
		{
			return _popupService.DismissAll();
		}
	}
}
