/*
 * Drives the preview step of the upload flow. It shows the count of selected files, opens the
 * converted PDF, goes back after a confirmation popup, or validates the step. Validating saves the
 * conversion, broadcasts a confirmation message and moves the flow forward. All three commands
 * read the conversion data held in the flow state manager's context. Init resets the confirmation
 * flag.
 */
using System;
using System.Threading.Tasks;
using System.Windows.Input;
using GalaSoft.MvvmLight.Messaging;
using SeldeTo.Core.ActionsManager;
using prinevio.Sources.Messaging;
using prinevio.Sources.Model.Session;
using prinevio.Sources.Model.Upload;
using prinevio.Sources.Model.Upload.Data;
using prinevio.Sources.Res;
using prinevio.Sources.Services.Authenticated;
using prinevio.Sources.Services.Pdf;
using prinevio.Sources.Services.Upload;
using prinevio.Sources.Services.Upload.Dto;
using prinevio.Sources.Services.Upload.Popup;
using NormeZo.LoggerFacade;
using NormeZo.Utils.Commands;
using NormeZo.Utils.Formaters;

namespace prinevio.Sources.Pages.Upload.Preview
{
	public class UploadPreviewViewModel : UploadViewModelBase, IUploadPreviewViewModel
	{
		private static readonly ILogger Logger = Log.ForContext<UploadPreviewViewModel>();

		private readonly IUploadPreviewPageTracker            _tracker;
		private readonly IUploadPopupService                  _uploadPopupService;
		private readonly IUploadModel                         _uploadModel;
		private readonly IPdfHelper                           _pdfHelper;
		private readonly IModalActionsManager                 _modalActionsManager;
		private readonly IMessenger                           _messenger;
		private          ExclusiveCommand                     _validateCommand;
		private          ExclusiveCommand                     _editCommand;
		private          bool                                 _documentConfirmed;
		private          ExclusiveCommand                     _openPdfCommand;

		public UploadPreviewViewModel(ISessionManager session, ILoginNavigationService navigationService, IUploadPreviewPageTracker tracker, IUploadPopupService uploadPopupService, IUploadModel uploadModel, IModalActionsManager modalActionsManager, IPdfHelper pdfHelper, IMessenger messenger, IUploadFlowStateManager uploadFlowStateManager) : base(session, navigationService, uploadFlowStateManager)
		{
			_tracker                  = tracker;
			_uploadPopupService       = uploadPopupService;
			_uploadModel              = uploadModel;
			_modalActionsManager      = modalActionsManager;
			_pdfHelper                = pdfHelper;
			_messenger                = messenger;
		}

		/// <summary>
		/// Null when the flow has no context; NbFilesSelected, and so ContentTitle, dereference it
		/// without checks, so they need a context to be present.
		/// </summary>
		public UploadConversionData ConversionData => UploadFlowStateManager.Context?.ConversionData;

		public override string Title => AppResources.UploadPreviewTitle;
		public string ContentTitle => ParameterizedStringFormater.Format(AppResources.UploadPreviewContentTitle, NbFilesSelected);

		public bool DocumentConfirmed
		{
			get { return _documentConfirmed; }
			set { _documentConfirmed = value; RaisePropertyChanged(); }
		}

		/// <summary>
		/// With three files selected, 3 is the value passed into the content title format.
		/// </summary>
		private int NbFilesSelected => ConversionData.SelectionFilesData.Files.Value.Count;

		/// <summary>
		/// Starts each visit unconfirmed; the setter raises a property change so bound views
		/// update.
		/// </summary>
		public void Init()
		{
			DocumentConfirmed = false;
		}

		public override void OnChildAppearing()
		{
			_tracker.PageLaunched(this);
		}

		public override Task GoBack() => InternalGoBack(() => _tracker.GoBackButtonClicked(this));

		/// <summary>
		/// Each command is built on first access and cached, so bindings always get the same
		/// instance.
		/// </summary>
		public ICommand ValidateCommand => _validateCommand ?? (_validateCommand = new ExclusiveCommand(async () => await Validate()));
		public ICommand EditCommand     => _editCommand     ?? (_editCommand     = new ExclusiveCommand(async () => await InternalGoBack(() => _tracker.EditButtonClicked(this))));
		public ICommand OpenPdfCommand => _openPdfCommand ?? (_openPdfCommand = new ExclusiveCommand(async () => await OpenPdf()));

		/// <summary>
		/// The tracker action and the navigation run only when the popup returns true; otherwise
		/// nothing happens. GoBack and EditCommand share this path and differ only in the tracker
		/// event they record.
		/// </summary>
		private async Task InternalGoBack(Action trackerAction)
		{
			if (await _uploadPopupService.ShowPreviewBackConfirmation())
			{
				trackerAction();
				await UploadFlowStateManager.GoToPrevious();
			}
		}

		private async Task OpenPdf()
		{
			try
			{
				// The PDF is tracked and opened inside the modal action with the loading text, and
				// only when the converted DTO carries a PDF.
				var documentDto = await _modalActionsManager.ExecuteModalAction(async () =>
				{
					var uploadDto = await _uploadModel.GetConvertedDocument();

					if (uploadDto?.PDF != null)
					{
						_tracker.PreviewButtonClicked();
						_pdfHelper.OpenPdf(uploadDto.PDF, ConversionData?.SelectionFilesData?.Name?.Value);
					}

					return uploadDto;
				}, AppResources.Loading);

				// A null DTO and a DTO without a PDF both lead to the technical error popup;
				// thrown exceptions skip it.
				if (documentDto?.PDF == null)
				{
					await _uploadPopupService.ShowGetDocumentTechnicalError();
				}
			}
			catch (OperationCanceledException)
			{
				Logger.Info($"{nameof(UploadPreviewViewModel)}->{nameof(OpenPdfCommand)} : GetConvertedDocument cancelled by user");
			}
			catch (Exception e)
			{
				Logger.Error($"{nameof(UploadPreviewViewModel)}->{nameof(OpenPdfCommand)} : cannot opening pdf : {{0}}", e.Message, e);
			}
		}

		private async Task Validate()
		{
			try
			{
				// The save must finish before the message, tracking and navigation run; a throw
				// here skips all three and shows the validation error popup.
				await _modalActionsManager.ExecuteModalAction(async () => await _uploadModel.SaveConversion(), AppResources.Loading);

				_messenger.Send(new UploadDocumentConfirmedMessage(ConversionData));
				_tracker.NextButtonClicked(this);
				await UploadFlowStateManager.GoToNext();
			}
			catch (Exception e)
			{
				Logger.Error($"{nameof(UploadPreviewViewModel)}->{nameof(ValidateCommand)} : cannot save conversion : {{0}}", e.Message, e);

				await _uploadPopupService.ShowPreviewValidationError();
			}
		}
	}
}
