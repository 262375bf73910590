/*
 * Gathers what happens during one visit to the upload selection screen and sends it as a single
 * exit event when that screen is left. Button handlers write the exit action, context labels and
 * per-file counts into _exitEvent. Handlers registered on the source action and preview pages set
 * flags and counters in fields. HandleScreenExiting then adds those fields, tags the event and
 * calls Reset, so counts span one visit.
 */
using System;
using SeldeTo.Analytics.Navigation;
using SeldeTo.Analytics.Providers.FollowAnalytics;
using prinevio.Sources.Model.Upload;
using prinevio.Sources.Model.Upload.Extensions;
using prinevio.Sources.Pages.Upload.FilePreview;
using prinevio.Sources.Pages.Upload.SelectionList;
using prinevio.Sources.Pages.Upload.SelectionList.Components;
using prinevio.Sources.Res;

namespace prinevio.Sources.Analytics.Upload.SelectionList
{
	public class FollowUploadSelectionListAnalyticsConfigurer : FollowUploadBaseFollowAnalyticsAnalyticsConfigurer<UploadSelectionListViewModel>
	{
		public const string JUSTIFICATIF_ENVOIE_SELECTION_PAGES = "Upload Sélection pages";

		/// <summary>
		/// Both constants hold the same text. The screen is tagged under EVT_ON_LEAVING and
		/// HandleScreenExiting matches on it, so changing only one stops the exit event from being
		/// sent.
		/// </summary>
		public const string EVT_ON_LEAVING = "Upload Sélection pages";

		private bool _isPhotoTaken, _isPhotoPicked, _isFilePicked;
		private int _nbFileDeleted, _nbFileReplaced, _nbFilePreviewed;
		/// <summary>
		/// Holds the page count from the latest LoadExitEvent with a non-empty list. It stays 0
		/// otherwise, which makes both ratios -1.
		/// </summary>
		private int _nbFile;
		private int _nbDocumentNameError, _nbMaxFileError, _nbMinFileError, _nbMaxFileSizeError;
		string _actionPopup = "N/A";

		public FollowUploadSelectionListAnalyticsConfigurer(IFollowAnalyticsFacade followAnalytics) : base(followAnalytics)
		{
		}

		/// <summary>
		/// base.Initialize subscribes the screen exit handler. The final Reset creates the first
		/// _exitEvent, which the registered handlers write into.
		/// </summary>
		public override void Initialize()
		{
			base.Initialize();

            RegisterScreen("UploadSelectionListPageTracker.pageLaunched", HandlePageLaunched);
            RegisterEvent("UploadSelectionListPageTracker.cancelButtonClicked", HandleCancelButtonClicked);
            RegisterEvent("UploadSelectionListPageTracker.goBackClicked", HandleGoBackClicked);
            RegisterEvent("UploadSelectionListPageTracker.nextButtonClicked", HandleNextButtonClicked);

            // These keys belong to other pages' view models, so they go straight to the facade
            // with an explicit type instead of the helpers bound to UploadSelectionListViewModel.
            FollowAnalytics.RegisterEvent<UploadSourceActionViewModel>("UploadSourceActionPageTracker.photoTaken", HandlePhotoTaken);
            FollowAnalytics.RegisterEvent<UploadSourceActionViewModel>("UploadSourceActionPageTracker.photoPicked", HandlePhotoPicked);
            FollowAnalytics.RegisterEvent<UploadSourceActionViewModel>("UploadSourceActionPageTracker.filePicked", HandleFilePicked);

			FollowAnalytics.RegisterEvent<UploadFilePreviewViewModel>("UploadFilePreviewPageTracker.fileDeleted", HandleFileDeleted);
			FollowAnalytics.RegisterEvent<UploadFilePreviewViewModel>("UploadFilePreviewPageTracker.fileReplaced", HandleFileReplaced);
			// Registered as a screen handler, so each launch of the preview page counts as one
			// preview.
			FollowAnalytics.RegisterScreen<UploadFilePreviewViewModel>("UploadFilePreviewPageTracker.pageLaunched", HandleFilePreviewed);

			RegisterEvent("UploadSelectionListPageTracker.documentNameErrorPresented", HandleDocumentNameErrorPresented);
			RegisterEvent("UploadSelectionListPageTracker.fileErrorPresented", HandleFileErrorPresented);
			RegisterEvent("UploadSelectionListPageTracker.addPagePopupCancelButtonClicked", HandleFAddPagePopupCancelButton);
			RegisterEvent("UploadSelectionListPageTracker.addPagePopupOkButtonClicked", HandleFAddPagePopupOkButtonClicked);

			Reset();
		}

		/// <summary>
		/// This is a new event instance, not a cleared one, so an event already tagged is not
		/// altered by later handlers.
		/// </summary>
		private void Reset()
		{
			_exitEvent = new FollowAnalyticsEvent(EVT_ON_LEAVING);

			_isPhotoTaken = false;
			_isPhotoPicked = false;
			_isFilePicked = false;

			_nbFileDeleted = 0;
			_nbFileReplaced = 0;
			_nbFilePreviewed = 0;
			_nbFile = 0;

			_nbDocumentNameError = 0;
			_nbMaxFileError = 0;
			_nbMinFileError = 0;
			_nbMaxFileSizeError = 0;

			_actionPopup = "N/A";
		}

		public override void HandleScreenExiting(object sender, ScreenChangedEventArgs e)
		{
			if (e.Info.ScreenName == EVT_ON_LEAVING)
			{
				var concatenation = string.Empty;

				// Sources are joined in a fixed order with dashes. For example, file and gallery
				// picks give Fichiers-Galerie, and no pick gives N/A.
				concatenation = Concatenate(concatenation, _isFilePicked, "Fichiers");
				concatenation = Concatenate(concatenation, _isPhotoPicked, "Galerie");
				concatenation = Concatenate(concatenation, _isPhotoTaken, "Photo");

				_exitEvent["Sources utilisées"] =
					string.IsNullOrWhiteSpace(concatenation) ? "N/A" : concatenation;

				_exitEvent["Nombre prévisualisations"] = _nbFilePreviewed;
				_exitEvent["Nombre pages supprimées"] = _nbFileDeleted;
				_exitEvent["Nombre pages remplacées"] = _nbFileReplaced;

				// Ratios are fractions of the page count, e.g. 1 deleted out of 4 pages gives
				// 0.25; -1 means no page count was recorded.
				_exitEvent["Ratio pages supprimées"] =
					(_nbFile > 0) ? (double)_nbFileDeleted / _nbFile : -1;
				_exitEvent["Ratio pages remplacées"] =
					(_nbFile > 0) ? (double)_nbFileReplaced / _nbFile : -1;

				_exitEvent["Nombre erreurs nom document"] = _nbDocumentNameError;
				_exitEvent["Nombre erreurs poids max"] = _nbMaxFileSizeError;
				_exitEvent["Nombre erreurs nb pages min"] = _nbMinFileError;
				_exitEvent["Nombre erreurs nb pages max"] = _nbMaxFileError;

				_exitEvent["Action pop-up"] = _actionPopup;

				// No action is passed here, so the ExitAction set by a button handler is kept.
				TagExitEvent(_exitEvent, e.Info.DestScreenName);

				Reset();
			}
		}

		public void HandlePageLaunched(UploadSelectionListViewModel vm)
		{
			FollowAnalytics.TagScreen(EVT_ON_LEAVING);
		}

		public void HandleCancelButtonClicked(UploadSelectionListViewModel vm)
		{
			LoadExitEvent(vm, "Annuler");
		}

		public void HandleGoBackClicked(UploadSelectionListViewModel vm)
		{
			LoadExitEvent(vm, "Back");
		}

		public void HandleNextButtonClicked(UploadSelectionListViewModel vm)
		{
			LoadExitEvent(vm, "Envoyer");
		}

		public void HandlePhotoTaken(UploadSourceActionViewModel vm)
		{
			_isPhotoTaken = true;
		}

		public void HandlePhotoPicked(UploadSourceActionViewModel vm)
		{
			_isPhotoPicked = true;
		}

		public void HandleFilePicked(UploadSourceActionViewModel vm)
		{
			_isFilePicked = true;
		}

		public void HandleFileDeleted(UploadFilePreviewViewModel vm)
		{
			_nbFileDeleted++;
		}

		public void HandleFileReplaced(UploadFilePreviewViewModel vm)
		{
			_nbFileReplaced++;
		}

		public void HandleFilePreviewed(UploadFilePreviewViewModel vm)
		{
			_nbFilePreviewed++;
		}

		/// <summary>
		/// Cancel is recorded only while nothing has been recorded yet, and OK always overwrites.
		/// After both buttons, the value is Ajouter.
		/// </summary>
		public void HandleFAddPagePopupCancelButton(UploadSelectionListViewModel vm)
		{
			if (_actionPopup.Equals("N/A"))
				_actionPopup = "Annuler";
		}

		public void HandleFAddPagePopupOkButtonClicked(UploadSelectionListViewModel vm)
		{
			_actionPopup = "Ajouter";
		}

		public void HandleDocumentNameErrorPresented(UploadSelectionListViewModel vm)
		{
			if (!string.IsNullOrWhiteSpace(vm.DocumentNameErrorMessage))
			{
				_nbDocumentNameError++;
			}
		}

		public void HandleFileErrorPresented(UploadSelectionListViewModel vm)
		{
			if (!string.IsNullOrWhiteSpace(vm.FilesErrorMessage))
			{
				// The message is classified by comparing it with the resource strings; any other
				// text is not counted.
				if (vm.FilesErrorMessage.Equals(AppResources.UploadSelectionListFilesMandatoryErrorMessage))
				{
					_nbMinFileError++;
				}
				else if (vm.FilesErrorMessage.Equals(AppResources.UploadSelectionListFilesMaxErrorMessage))
				{
					_nbMaxFileError++;
				}
				else if (vm.FilesErrorMessage.Equals(AppResources.UploadSelectionListFilesMaxLenghtErrorMessage))
				{
					_nbMaxFileSizeError++;
				}
			}
		}

		private void LoadExitEvent(UploadSelectionListViewModel vm, string outputAction)
		{
			// Each button handler calls this before the screen exits, so the last button pressed
			// sets the action and the file figures.
			_exitEvent.ExitAction = outputAction;

			BaseLoadExitEvent(vm.ConversionData?.ContextData);

			var docNameModified = "N/A";

			// Stays N/A unless the name is editable and a non-blank default exists; then it is Oui
			// or Non depending on whether the current name equals that default.
			if (vm.HasDocumentNameEditable)
			{
				if (!string.IsNullOrWhiteSpace(vm.ConversionData?.ContextData?.DefaultDocumentName))
				{
					if (vm.ConversionData.ContextData.DefaultDocumentName.Equals(vm.DocumentName?.Value))
					{
						docNameModified = "Non";
					}
					else
					{
						docNameModified = "Oui";
					}
				}
			}

			_exitEvent["Titre modifié"] = docNameModified;

			// Count differents nature of files
			int nbPdf = -1, nbImage = -1, nbText = -1, nbOther = -1;

			// All four counts stay -1 when the list is null or empty; otherwise they start at 0.
			// For example, two images and a PDF give Image 2, PDF 1, Texte 0, Autre 0.
			if (vm.Files?.Value != null && vm.Files.Value.Count > 0)
			{
				nbPdf = 0; nbImage = 0; nbText = 0; nbOther = 0;

				_nbFile = vm.Files.Value.Count;

				foreach (var file in vm.Files.Value)
				{
					switch (file.GetFileCategory())
					{
						case FileCategory.Image:
							nbImage++;
							break;
						case FileCategory.Pdf:
							nbPdf++;
							break;
						case FileCategory.Text:
							nbText++;
							break;
						default:
							nbOther++;
							break;
					}
				}
			}

			_exitEvent["Nombre pages"] = _nbFile;
			_exitEvent["Nombre pages nature PDF"] = nbPdf;
			_exitEvent["Nombre pages nature Image"] = nbImage;
			_exitEvent["Nombre pages nature Texte"] = nbText;
			_exitEvent["Nombre pages nature Autre"] = nbOther;

			var concatenation = string.Empty;

			// Natures with at least one page are joined in this fixed order, so the two images and
			// a PDF above give Image-PDF. A -1 count never passes the > 0 test.
			concatenation = Concatenate(concatenation, (nbOther > 0), "Autre");
			concatenation = Concatenate(concatenation, (nbImage > 0), "Image");
			concatenation = Concatenate(concatenation, (nbPdf > 0), "PDF");
			concatenation = Concatenate(concatenation, (nbText > 0), "Texte");

			_exitEvent["Natures utilisées"] =
				string.IsNullOrWhiteSpace(concatenation) ? "N/A" : concatenation;
		}

		/// <summary>
		/// Appends currentValue only when isValid, adding a dash only if text is already present,
		/// so the first value gets no leading dash.
		/// </summary>
		private string Concatenate(string concatenation, bool isValid, string currentValue)
		{
			if (isValid)
			{
				if (!string.IsNullOrWhiteSpace(concatenation))
				{
					concatenation += "-";
				}

				concatenation += currentValue;
			}

			return concatenation;
		}
	}
}
