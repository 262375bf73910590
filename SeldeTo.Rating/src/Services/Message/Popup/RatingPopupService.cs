/*
 * Shows the rating prompt and turns each answer into store navigation, a feedback mail or a
 * refusal, raising a matching event for each. The first constructor wires a dialog manager, mail
 * composer and device services driven by configuration texts. The second hands display to an
 * IRatingPopupDisplayService and passes answers to rate and comment actions. DisplayMessage picks
 * the path by whether _displayService is set, and does nothing until ApplicationStoreUrl is
 * non-blank. Positive answers raise their response event and then OnRatingDone; declining or
 * closing raise only their own event.
 */
using System;
using System.Text;
using SeldeTo.Rating.Services.Message.Popup.Actions.Comment;
using SeldeTo.Rating.Services.Message.Popup.Actions.Rate;
using SeldeTo.Rating.Services.Message.Popup.Configuration;
using SeldeTo.Rating.Services.Message.Popup.Display;
using Serilog;
using NormeZo.CrossDevice;
using NormeZo.CrossDevice.Composers;
using NormeZo.CrossDevice.Info;
using NormeZo.Dialogs;

namespace SeldeTo.Rating.Services.Message.Popup
{
    public class RatingPopupService : IRatingPopupService
    {
        private readonly IRatingPopupConfiguration _config;
        private readonly IDialogManager _dialogManager;
        private readonly IMailComposerService _mailComposerService;
        private readonly IDeviceInformationsService _deviceInformationService;
        private readonly IApplicationInformationsService _applicationInformationService;
        private readonly IDeviceService _deviceService;
        private readonly ILogger _logger = Log.ForContext<RatingPopupService>();
        /// <summary>
        /// Only the second constructor sets these three, and only the first sets the dependencies
        /// above, so each instance follows one path.
        /// </summary>
        private readonly IRatingPopupDisplayService _displayService;
        private readonly IRateAction _rateAction;
        private readonly ICommentAction _commentAction;

        public RatingPopupService(IRatingPopupConfiguration ratingPopupConfiguration, 
            IDialogManager dialogManager, 
            IMailComposerService mailComposerService, 
            IDeviceInformationsService deviceInformationService, 
            IApplicationInformationsService applicationInformationService, 
            IDeviceService deviceService)
        {
            _config = ratingPopupConfiguration;
            _dialogManager = dialogManager;
            _mailComposerService = mailComposerService;
            _deviceInformationService = deviceInformationService;
            _applicationInformationService = applicationInformationService;
            _deviceService = deviceService;
        }

        /// <summary>
        /// The popup is shown by the display service and its answers handed to the rate and comment
        /// actions.
        /// </summary>
        public RatingPopupService(IRatingPopupDisplayService displayService, IRateAction rateAction, ICommentAction commentAction)
        {
            _displayService = displayService;
            _rateAction = rateAction;
            _commentAction = commentAction;
        }

        public event Action OnMessageShown;
        public event Action OnPopupResponseYes;
        public event Action OnPopupResponseComment;
        public event Action OnPopupResponseNo;
        public event Action OnRatingDone;
        public event Action OnPopupClosed;

        public void DisplayMessage()
        {
            if (CanDisplayMessage())
            {
                // Raised before the popup is shown, so subscribers hear of it even if showing then
                // throws.
                OnMessageShown?.Invoke();

                // Only the second constructor sets this; when it is set, the dialog-manager code
                // below is never reached.
                if (_displayService != null)
                {
                    _displayService.Show(new RatingPopupDelegate(HandleRate, HandleComment, HandleNotNow, HandlePopupClosed));
                    return;
                }

                // The comment text goes on the other button, cancel leads to "not now" and ok to
                // rating. Texts and theme come straight from the configuration.
                var config = new DialogConfig(_config.PopupTitle, _config.PopupMessage)
                    .WithTheme(_config.PopupStyle)
                    .WithOtherButton(_config.PopupCommentButton, HandleSendOpinion)
                    .WithCancelButton(_config.PopupCancelButton, HandleNotNow)
                    .WithOkButton(_config.PopupOkButton, HandleDoRating);

                _dialogManager.ShowMessage(config, 1000);
            }
        }

        public bool CanDisplayMessage()
        {
            // Null, empty or whitespace-only URLs block display, so ApplicationStoreUrl must be
            // set before DisplayMessage has any effect.
            return !string.IsNullOrWhiteSpace(ApplicationStoreUrl);
        }

        public string ApplicationStoreUrl { get; set; }

        private void HandleDoRating()
        {
            // The store is opened before the events fire. OpenStoreUri swallows open failures, so
            // the events are raised even when no page opened.
            OpenStoreUri(ApplicationStoreUrl);
            
            OnPopupResponseYes?.Invoke();
            OnRatingDone?.Invoke();
        }

        private void HandleSendOpinion()
        {
            // Recipient and subject come from the configuration, and the body from
            // GetMailFeedbackBody.
            _mailComposerService.Compose(new PreparedMail()
                .WithRecipient(_config.GiveOpinionMailComposerContact)
                .WithSubject(_config.GiveOpinionMailComposerSubject)
                .WithTextBody(GetMailFeedbackBody()));

            OnPopupResponseComment?.Invoke();
            OnRatingDone?.Invoke();
        }

        private string GetMailFeedbackBody()
        {
            var builder = new StringBuilder();

            builder.Append(string.Format(_config.GiveOpinionMailComposerBodyFormat,
                DeviceManufacturer,
                DeviceModel,
                _deviceInformationService.GetVersion(),
                _config.GiveOpinionMailComposerBodyAppName,
                _applicationInformationService.GetMarketVersion()));

            return builder.ToString();
        }

        private void HandleNotNow()
        {
            // Only the No event fires here, so OnRatingDone subscribers hear nothing when the
            // prompt is declined.
            OnPopupResponseNo?.Invoke();
        }

        private void HandleRate()
        {
            // The URL is copied on every call, so a URL changed after construction is still used.
            _rateAction.StoreUrl = ApplicationStoreUrl;
            _rateAction.Invoke();

            OnPopupResponseYes?.Invoke();
            OnRatingDone?.Invoke();
        }

        private void HandleComment()
        {
            _commentAction.Invoke();

            OnPopupResponseComment?.Invoke();
            OnRatingDone?.Invoke();
        }

        private void HandlePopupClosed()
        {
            // Raised for a close without an answer; neither a response event nor OnRatingDone
            // fires.
            OnPopupClosed?.Invoke();
        }

        /// <summary>
        /// For example, "Phone A 2" becomes "phonea2" once spaces are removed and letters
        /// lowercased.
        /// </summary>
        private string DeviceModel
        {
            get
            {
                var deviceModel = _deviceInformationService.GetDeviceModel();
                // normalise
                deviceModel = deviceModel.Replace(" ", string.Empty).ToLower();
                return deviceModel;
            }
        }

        private string DeviceManufacturer
        {
            get
            {
                var deviceManufacturer = _deviceInformationService.GetDeviceManufacturer();
                // normalise
                deviceManufacturer = deviceManufacturer.Replace(" ", string.Empty).ToLower();
                return deviceManufacturer;
            }
        }

        private void OpenStoreUri(string storeUri)
        {
            try
            {
                _deviceService.OpenUrl(storeUri);
            }
            catch (Exception e)
            {
                _logger.Information("unable to open links:\n{0} , {1}", storeUri, e.Message);
                if (_deviceInformationService.GetPlatformName().Equals(PlatformNames.Android))
                {
                    var storeWebUri = storeUri.Replace("market://", "http://play.google.com/store/apps/");

                    try
                    {

                        _deviceService.OpenUrl(storeWebUri);
                    }
                    catch (Exception e2)
                    {
                        _logger.Error("unable to open links:\n{0}\n{1}, {2}", storeUri, storeWebUri, e2.Message);
                    }
                }
            }
        }
    }
}
