/*
 * Backs the status update confirmation step: it turns a StatusUpdateConfirmationDto into display
 * strings and visibility flags, and offers commands to finish, open a web page and generate a
 * summary PDF. Assigning StatusUpdateConfirmation is the main entry point; its setter rebuilds
 * every derived text in a fixed order and raises the change notifications the view binds to. A
 * PropertyChanged subscription on the config provider is added in the constructor and removed in
 * Cleanup, and it keeps the with-events wording in step with configuration. Finishing either sends
 * a StatusUpdateCompletedDone message or first offers a document upload flow.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.IO;
using System.Linq.Expressions;
using GalaSoft.MvvmLight.Messaging;
using SeldeTo.Core.ActionsManager;
using SeldeTo.Core.Commands;
using SeldeTo.Core.Config;
using SeldeTo.Core.Services.Navigation;
using SeldeTo.Core.Session;
using prinevio.Sources.Constants;
using prinevio.Sources.Domains.Upload;
using prinevio.Sources.Messaging;
using prinevio.Sources.Model.Config;
using prinevio.Sources.Model.User;
using prinevio.Sources.Res;
using prinevio.Sources.Services.Pdf;
using prinevio.Sources.Services.StatusUpdate.Commons.Dto;
using prinevio.Sources.Model.StatusUpdate;
using prinevio.Sources.Model.StatusUpdate.Data;
using prinevio.Sources.Model.Session;
using prinevio.Sources.Services.Authenticated;
using prinevio.Sources.Services.Upload;
using prinevio.Sources.Utils;
using Serilog;
using NormeZo.Dialogs;
using NormeZo.Dialogs.Loading;
using Xamarin.Forms;
using prinevio.Configuration.Sources.Constants;


namespace prinevio.Sources.Pages.StatusUpdate.Confirmation
{
    public class StatusUpdateConfirmationViewModel : StatusUpdateViewModelBase
    {
        /// <summary>
        /// Prefix placed before each entry by GetJustifList; every entry after the first also gets
        /// a line break before its bullet.
        /// </summary>
        private const string BULLET = "•";
        /// <summary>
        /// Contextual Serilog logger, used only to record a cancelled navigation to the upload
        /// list.
        /// </summary>
        private ILogger Logger = Log.ForContext<StatusUpdateConfirmationViewModel>();
        private readonly IConfigProvider _configManager;
        private readonly StatusUpdateConfirmationPageTracker _tracker;
        private readonly IPdfGeneratorService _pdfGenService;
        private readonly ILoadingIndicatorManager _loadingIndicatorManager;
        private readonly IMessenger _messenger;
        private readonly IUploadFlowManager _uploadFlowManager;
        /// <summary>
        /// Backing field for StatusUpdateConfirmation; it stays null until the setter is first
        /// called, and every derived text treats null as empty.
        /// </summary>
        private StatusUpdateConfirmationDto _statusUpdateConfirmation;
        /// <summary>
        /// Each command is created on the first read of its property and then reused, so bindings
        /// always see the same instance.
        /// </summary>
        private ExclusiveRelayCommand _doneCommand;
        private ExclusiveRelayCommand _webSiteCommand;
        private ExclusiveRelayCommand _openSummaryPdfCommand;

        public StatusUpdateConfirmationViewModel(ISessionManager session, ILoginNavigationService navigationService, IDialogManager dialogManager, IUserStatusDeclarationModel userStatusDeclarationManager, IConfigProvider configManager, StatusUpdateConfirmationPageTracker tracker, IPdfGeneratorService pdfGen, IModalActionsManager modalActionsManager, IMessenger messenger, IUploadFlowManager uploadFlowManager, ILoadingIndicatorManager loadingIndicatorManager, StatusUpdateBasePageTracker baseTracker)
            : base(session, navigationService, dialogManager, userStatusDeclarationManager, baseTracker, modalActionsManager)
        {
            _configManager = configManager;
            _tracker = tracker;
            _pdfGenService = pdfGen;
            _messenger = messenger;
            _uploadFlowManager = uploadFlowManager;
            this._loadingIndicatorManager = loadingIndicatorManager;
            // While this handler is attached, the config provider holds a reference to this view
            // model; Cleanup is what detaches it.
            this._configManager.PropertyChanged += OnConfigManagerPropertyChanged;
        }

        /// <summary>
        /// A page-launch event is sent to the tracker each time the page appears.
        /// </summary>
        public override void OnChildAppearing()
        {
            this.SendEvent();
        }

        void SendEvent()
        {
            this._tracker.PageLaunched(this);
        }

        void OnConfigManagerPropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            // Only the with-events flag matters here, because IsWithEvents and the confirmation
            // text both depend on it.
            if (e.PropertyName == nameof(IConfigProvider.IsStatusUpdateWithEvents))
            {
                this.RaisePropertyChanged(() => this.IsWithEvents);
                this.RaisePropertyChanged(() => this.StatusUpdateConfirmationText);
            }
        }

        public bool IsWithEvents => _configManager.IsStatusUpdateWithEvents;

        /// <summary>
        /// Step number within the flow: 4 when IsStatusUpdateWithEvents is true, 3 otherwise.
        /// </summary>
        public override int CurrentStep{ get { return this.IsWithEvents ? 4 : 3;}}

        public override string Title
        {
            get
            {
                return AppResources.StatusUpdateConfirmationTitle;
            }
        }

        /// <summary>
        /// Detaches the handler added in the constructor; without this call, config changes keep
        /// reaching a discarded instance.
        /// </summary>
        public override void Cleanup()
        {
            base.Cleanup();
            this._configManager.PropertyChanged -= OnConfigManagerPropertyChanged;
        }

        /// <summary>
        /// A status change can alter the dates used in the without-events wording, so the text is
        /// rebuilt here, not only re-notified.
        /// </summary>
        protected override void UpdateScreenAfterStatusInfoChanged()
        {
            base.UpdateScreenAfterStatusInfoChanged();
            this.RaisePropertyChanged(() => UserStatusInfo);
            SetStatusUpdateConfirmationText();

        }

        protected override void UpdateScreenAfterLoginChanged()
        {
            base.UpdateScreenAfterLoginChanged();
            this.RaisePropertyChanged(() => UserStatusInfo);
            this.RaisePropertyChanged(() => StatusUpdateConfirmationText);

        }

        public ExclusiveRelayCommand DoneCommand
        {
            get
            {
                return _doneCommand ?? (_doneCommand = new ExclusiveRelayCommand(() =>
                {
                    // The documents popup appears only when uploads are open, the configuration
                    // status is OK and at least one supports text is non-blank; otherwise the flow
                    // ends at once with a StatusUpdateCompletedDone message.
                    var showRequestDocumentsPopup = _configManager.IsUploadOpen &&
                                                    _configManager.Status == ConfigStatus.OK && IsVisibleJustificatorySupports;

                    if (showRequestDocumentsPopup)
                    {
                        this.ShowRequestDocumentsPopup();
                    }
                    else
                    {
                        _messenger.Send(new StatusUpdateCompletedDone());
                    }
                }));
            }

        }

        /// <summary>
        /// Shows a message with two button labels and two callbacks, passed in the same order: the
        /// first starts the upload flow, the second sends the completion message and tracks the
        /// deferral.
        /// </summary>
        public void ShowRequestDocumentsPopup()
        {
            this.DialogManager.ShowMessage(AppResources.PopupStatusUpdateDocumentRequestedMessage, AppResources.PopupStatusUpdateDocumentRequestedTitle, AppResources.PopupStatusUpdateDocumentRequestedOkButton, AppResources.PopupStatusUpdateDocumentRequestedLaterButton,
                   async () =>
                   {
                       // The last argument is a callback handed to the upload flow; it opens the
                       // upload list and then trims the navigation stack back to the page named
                       // HomePage.
                       await this._uploadFlowManager.BeginUploadFlow(UploadDocumentTypeSelection.WithContext("1"), false, async () =>
                       {
                           try
                           {
                               await _uploadFlowManager.GoToList();
                               // Reached only if GoToList completes, so a cancelled GoToList
                               // leaves the page stack untouched.
                               this.NavigationService.RemovePreviousPagesTo("HomePage");
                           }
                           catch (OperationCanceledException)
                           {
                               // A cancellation by the user is logged and stops here, so it does
                               // not propagate out of the callback.
                               this.Logger.Information("_uploadFlowManager.GoToList() was cancelled by user");
                           }
                       });
                       // Tracked only after BeginUploadFlow has been awaited, not at the moment
                       // the button is pressed.
                       this._tracker.UploadNowButtonClicked(this);
                   },
                    () =>
                    {
                        this._messenger.Send(new StatusUpdateCompletedDone());
                        this._tracker.UploadLaterButtonClicked(this);
                    });
        }

        public ExclusiveRelayCommand WebSiteCommand
        {
            get
            {
                return this._webSiteCommand
                       ?? (this._webSiteCommand =
                           new ExclusiveRelayCommand(
                               () =>
                               {
                                   this._tracker.WebSiteButtonClicked(this);
                                   // The tracking event comes first, so the click is recorded even
                                   // if opening the URI throws.
                                   Device.OpenUri(new Uri(EnvironmentConstants.WEB_SITE_PERSONAL_SPACE_SELDETO));
                               }));
            }
        }

        public ExclusiveRelayCommand OpenSummaryPdfCommand
        {
            get
            {
                return this._openSummaryPdfCommand
                       ?? (this._openSummaryPdfCommand =
                           new ExclusiveRelayCommand(
                               async () =>
                               {
                                    // The loader is hidden on success and on any failure, which
                                    // shows the error popup.
                                    this._loadingIndicatorManager.RequestShowLoading(AppResources.Loading, LoadingPriority.BusinessHigh);
                                   // Tracked before generation starts, so a click counts even when
                                   // the PDF fails.
                                   this._tracker.PdfButtonClicked(this);

                                   try
                                   {
                                       // The DTO is converted to StatusUpdateConfirmationData and
                                       // passed with the current user; an exception from the
                                       // conversion or from generation both land in the catch
                                       // below.
                                       await this._pdfGenService.GenerateAndOpenSummary(this.Session.CurrentUser, StatusUpdateConfirmationData.FromDto(this.StatusUpdateConfirmation));
                                        this._loadingIndicatorManager.RequestHideLoading();
                                    }
                                   catch (Exception exc)
                                   {
                                        this._loadingIndicatorManager.RequestHideLoading();
                                        // The exception is not rethrown: the user sees the error
                                        // popup and the command completes normally.
                                        await this.DialogManager.ShowMessageAsync(AppResources.StatusUpdateConfirmationPdfErrorPopupMessage, AppResources.StatusUpdateConfirmationPdfErrorPopupTitle, AppResources.StatusUpdateConfirmationPdfErrorPopupOkButton);
                                    }
                               }));
            }
        }

        public PeUserStatusInfo UserStatusInfo
        {
            get
            {
                // Read straight from the session on every get, so Session.CurrentUser must be
                // non-null whenever this property or SetStatusUpdateConfirmationText is evaluated.
                return this.Session.CurrentUser.StatusInfo;
            }
        }

        /// <summary>
        /// These auto-properties raise no notification on their own; the matching Set... methods
        /// assign them and then raise it.
        /// </summary>
        public string StatusUpdateConfirmationText { get; set; }

        public string StatusUpdateConfirmationJustificatorySupports1 { get; set; }

        public string StatusUpdateConfirmationJustificatoryAddress1 { get; set; }
        public string StatusUpdateWithEventConfirmationWarningAttachement2 { get; set; }

        public string StatusUpdateConfirmationJustificatorySupports2 { get; set; }

        public string StatusUpdateConfirmationJustificatoryAddress2 { get; set; }

        /// <summary>
        /// True when either supports text is non-blank; DoneCommand also uses it to decide whether
        /// to show the documents popup.
        /// </summary>
        public bool IsVisibleJustificatorySupports => !string.IsNullOrWhiteSpace(StatusUpdateConfirmationJustificatorySupports1) ||
                                                     !string.IsNullOrWhiteSpace(StatusUpdateConfirmationJustificatorySupports2);

        /// <summary>
        /// True only when both supports texts are non-blank.
        /// </summary>
        public bool IsVisibleAllJustificatorySupports => !string.IsNullOrWhiteSpace(StatusUpdateConfirmationJustificatorySupports1) &&
                                                     !string.IsNullOrWhiteSpace(StatusUpdateConfirmationJustificatorySupports2);

        /// <summary>
        /// False while no confirmation is set; otherwise true if either justificatory info string
        /// is non-blank.
        /// </summary>
        public bool IsVisibleJustificatoryInfo => StatusUpdateConfirmation != null && (!string.IsNullOrWhiteSpace(StatusUpdateConfirmation.JustificatoryInfo) ||
                                                  !string.IsNullOrWhiteSpace(StatusUpdateConfirmation.JustificatoryComplementaryInfo));

        /// <summary>
        /// Same rule as the flag above, applied to the inscription and payment strings.
        /// </summary>
        public bool IsVisibleInscriptionOrPaymentInfo => StatusUpdateConfirmation != null && (!string.IsNullOrWhiteSpace(StatusUpdateConfirmation.InscriptionInfo) ||
                                                  !string.IsNullOrWhiteSpace(StatusUpdateConfirmation.PaymentInfo));

        /// <summary>
        /// Builds a bulleted list and skips null or blank items. Example: for ["A", " ", "B"], the
        /// first item gives "• A", the blank is skipped, then "\n• B" is appended, giving "• A\n•
        /// B". Null or empty input gives an empty string.
        /// </summary>
        private string GetJustifList(List<string> stringList)
        {
            string result = string.Empty;
            if (stringList != null && stringList.Count > 0)
            {
                string separator = string.Empty;
                foreach (var item in stringList)
                {
                    if (!string.IsNullOrWhiteSpace(item))
                    {
                        if (!string.IsNullOrWhiteSpace(result))
                        {
                            separator = string.Format("\n{0}", BULLET);
                        }
                        else
                        {
                            separator = BULLET;
                        }
                        result = string.Format("{0}{1} {2}", result, separator, item);
                    }

                }
            }
            return result;
        }

        /// <summary>
        /// Joins the non-blank items with ", " and puts the address label, a marker character and a
        /// line break in front. Example: ["A", "", "B"] joins to "A, B", which then follows the
        /// label.
        /// </summary>
        private string GetAdresse(List<string> stringList)
        {
            string result = string.Empty;
            if (stringList != null && stringList.Count > 0)
            {
                foreach (var item in stringList)
                {
                    if (!string.IsNullOrWhiteSpace(item))
                    {
                        if (string.IsNullOrWhiteSpace(result))
                        {
                            result = item;
                        }
                        else
                        {
                            result = string.Format("{0}, {1}", result, item);
                        }
                    }
                }
            }

            // If every item is blank, the result is empty with no label, so no lone heading is
            // shown.
            return string.IsNullOrWhiteSpace(result) ? string.Empty : string.Format("{0}§\n{1}", AppResources.StatusUpdateWithEventConfirmationAddressLabel, result);
        }

        /// <summary>
        /// Setting this fills the page: it notifies the DTO-based flags, then recomputes all six
        /// display texts.
        /// </summary>
        public StatusUpdateConfirmationDto StatusUpdateConfirmation
        {
            get
            {
                return _statusUpdateConfirmation;
            }
            set
            {
                // There is no null check; assigning null resets each derived text to empty or to
                // its default label.
                _statusUpdateConfirmation = value;

                this.RaisePropertyChanged(() => StatusUpdateConfirmation);
                this.RaisePropertyChanged(() => IsVisibleJustificatoryInfo);
                this.RaisePropertyChanged(() => IsVisibleInscriptionOrPaymentInfo);

                SetStatusUpdateConfirmationText();
                SetStatusUpdateConfirmationJustificatorySupports1();
                SetStatusUpdateConfirmationJustificatoryAddress1();
                // Order matters: Supports1 is computed first because the warning reads that text
                // to choose its label.
                SetStatusUpdateWithEventConfirmationWarningAttachement2();
                SetStatusUpdateConfirmationJustificatorySupports2();
                SetStatusUpdateConfirmationJustificatoryAddress2();
            }
        }

        /// <summary>
        /// Three cases: when events are on and a confirmation is set, the text is the declaration
        /// date as given; otherwise, when the user has status info, the without-events label is
        /// filled through WordingHelper with the expiry, update and maximum change dates; otherwise
        /// the text is empty.
        /// </summary>
        public void SetStatusUpdateConfirmationText()
        {
            if (this.IsWithEvents && this.StatusUpdateConfirmation != null)
            {
                StatusUpdateConfirmationText = this.StatusUpdateConfirmation.DeclarationDate;
            }
            else if(UserStatusInfo!=null)
            {
                StatusUpdateConfirmationText = WordingHelper.ManageMonthNameWithVowelInFrench(AppResources.StatusUpdateWithoutEventConfirmationLabel, UserStatusInfo.ExpiryDate, UserStatusInfo.StatusUpdateDate, UserStatusInfo.MaxStatusChangeDate);
            }
            else
            {
                StatusUpdateConfirmationText = String.Empty;
            }
            this.RaisePropertyChanged(() => StatusUpdateConfirmationText);
        }

        public void SetStatusUpdateConfirmationJustificatorySupports1()
        {
            // A null confirmation, a null list or an empty list all give an empty string, which
            // makes the visibility flags false for this side.
            if (this.StatusUpdateConfirmation == null || this.StatusUpdateConfirmation.JustificatorySupports1 == null || this.StatusUpdateConfirmation.JustificatorySupports1.Count == 0)
            {
                StatusUpdateConfirmationJustificatorySupports1 = string.Empty;
            }
            else
            {
                StatusUpdateConfirmationJustificatorySupports1 = GetJustifList(StatusUpdateConfirmation.JustificatorySupports1);
            }
            this.RaisePropertyChanged(() => StatusUpdateConfirmationJustificatorySupports1);
            // Both visibility flags read this text, so they are notified right after it.
            this.RaisePropertyChanged(() => IsVisibleJustificatorySupports);
            this.RaisePropertyChanged(() => IsVisibleAllJustificatorySupports);
        }

        public void SetStatusUpdateConfirmationJustificatoryAddress1()
        {
            if (this.StatusUpdateConfirmation == null || this.StatusUpdateConfirmation.JustificatoryAddress1 == null || this.StatusUpdateConfirmation.JustificatoryAddress1.Count == 0)
            {
                StatusUpdateConfirmationJustificatoryAddress1 = string.Empty;
            }
            else
            {
                StatusUpdateConfirmationJustificatoryAddress1 = GetAdresse(StatusUpdateConfirmation.JustificatoryAddress1);
            }
            this.RaisePropertyChanged(() => StatusUpdateConfirmationJustificatoryAddress1);
        }

        public void SetStatusUpdateWithEventConfirmationWarningAttachement2()
        {
            // Reads the text that has already been computed, not the DTO: a blank Supports1
            // selects the first warning label, anything else selects the second.
            if (string.IsNullOrWhiteSpace(StatusUpdateConfirmationJustificatorySupports1))
            {
                StatusUpdateWithEventConfirmationWarningAttachement2 = AppResources.StatusUpdateWithEventConfirmationWarningAttachement1Label;
            }
            else
            {
                StatusUpdateWithEventConfirmationWarningAttachement2 = AppResources.StatusUpdateWithEventConfirmationWarningAttachement2Label;
            }
            this.RaisePropertyChanged(() => StatusUpdateWithEventConfirmationWarningAttachement2);
        }

        public void SetStatusUpdateConfirmationJustificatorySupports2()
        {
            if (this.StatusUpdateConfirmation == null || this.StatusUpdateConfirmation.JustificatorySupports2 == null || this.StatusUpdateConfirmation.JustificatorySupports2.Count == 0)
            {
                StatusUpdateConfirmationJustificatorySupports2 = string.Empty;
            }
            else
            {
                StatusUpdateConfirmationJustificatorySupports2 = GetJustifList(StatusUpdateConfirmation.JustificatorySupports2);
            }
            this.RaisePropertyChanged(() => StatusUpdateConfirmationJustificatorySupports2);

            // Notified again after Supports2, because each flag combines both supports texts.
            this.RaisePropertyChanged(() => IsVisibleJustificatorySupports);
            this.RaisePropertyChanged(() => IsVisibleAllJustificatorySupports);
        }

        public void SetStatusUpdateConfirmationJustificatoryAddress2()
        {
            // Follows the same empty-input rules as Address1 and uses the same GetAdresse
            // formatting.
            if (this.StatusUpdateConfirmation == null || this.StatusUpdateConfirmation.JustificatoryAddress2 == null || this.StatusUpdateConfirmation.JustificatoryAddress2.Count == 0)
            {
                StatusUpdateConfirmationJustificatoryAddress2 = string.Empty;
            }
            else
            {
                StatusUpdateConfirmationJustificatoryAddress2 = GetAdresse(StatusUpdateConfirmation.JustificatoryAddress2);
            }
            this.RaisePropertyChanged(() => StatusUpdateConfirmationJustificatoryAddress2);
        }
    }
}
