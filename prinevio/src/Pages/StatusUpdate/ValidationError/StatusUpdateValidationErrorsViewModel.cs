/*
 * Drives the status-update validation-error page. It receives validation errors keyed by field
 * code, rewrites each key into a localized label taken from resources, and exposes those labels
 * together with the user's status expiry date for binding. Launch, edit, abort and back actions
 * are reported through the page tracker. Abort asks for confirmation before returning to the root
 * page, and edit returns to the questions page.
 */
using NormeZo.Dialogs;
using System;
using prinevio.Sources.Res;
using System.Threading.Tasks;
using System.Collections.Generic;
using prinevio.Sources.Services.Authenticated;
using prinevio.Sources.Model.StatusUpdate;
using prinevio.Sources.Model.Session;
using NormeZo.Utils.Commands;
using NormeZo.Localization;
using System.Text;
using SeldeTo.Core.ActionsManager;
using System.Linq;
using prinevio.Sources.Utils.Accessibility;

namespace prinevio.Sources.Pages.StatusUpdate.ValidationError
{
    public class StatusUpdateValidationErrorsViewModel : StatusUpdateViewModelBase
    {
        /// <summary>
        /// This is the resource name format; the field key, or its XX form, fills the placeholder.
        /// </summary>
        const string STATUS_UPDATE_FIELD_KEY_PREFIX = "WebServiceStatusUpdateFiled_{0}";
        private Dictionary<string, string> _validationErrors;
        readonly IDialogManager _dialogManager;
        readonly ILocalizationResxProvider _resxProvider;
        readonly StatusUpdateValidationErrorPageTracker _tracker;
        private ExclusiveCommand _abortCommand;
        private ExclusiveCommand _editCommand;

        public StatusUpdateValidationErrorsViewModel(ISessionManager session, ILoginNavigationService navigationService,
                                                     IDialogManager dialogManager,
                                                     IUserStatusDeclarationModel userStatusDeclarationManager,
                                                     ILocalizationResxProvider resxProvider,
                                                     StatusUpdateValidationErrorPageTracker tracker,
                                                     IModalActionsManager modalActionsManager,
                                                     StatusUpdateBasePageTracker baseTracker)
            : base(session, navigationService, dialogManager, userStatusDeclarationManager, baseTracker, modalActionsManager)
        {
            _tracker = tracker;
            _dialogManager = dialogManager;
            _resxProvider = resxProvider;
        }

        /// <summary>
        /// The launch is logged first, and then change notifications let bindings pick up the
        /// current expiry date and errors.
        /// </summary>
        public override void OnChildAppearing()
        {
            base.OnAppearing();
            SendEvent();
            RefreshScreen();
        }

        public override string Title => AppResources.StatusUpdateValidationErrosTitle;

        void SendEvent()
        {
            _tracker.PageLaunched(this);
        }

        protected override void UpdateScreenAfterStatusInfoChanged()
        {
            base.UpdateScreenAfterStatusInfoChanged();

            RaisePropertyChanged(() => ExpiryDate);
        }

        /// <summary>
        /// This falls back to default(DateTime) when there is no current user or no status info.
        /// </summary>
        public DateTime ExpiryDate => Session.CurrentUser != null && Session.CurrentUser.StatusInfo != null ? Session.CurrentUser.StatusInfo.ExpiryDate : new DateTime();

        /// <summary>
        /// The command is created on first access and cached in the field, so every later read
        /// returns the same instance.
        /// </summary>
        public ExclusiveCommand AbortCommand => _abortCommand ?? (_abortCommand = new ExclusiveCommand(async () => await ConfirmBeforeGoBack()));

        public async Task ConfirmBeforeGoBack()
        {
            bool response = await _dialogManager.ShowMessageAsync(AppResources.PopupStatusUpdateStopProcessMessage,
                                                                  AppResources.PopupStatusUpdateStopProcessTitle,
                                                                  AppResources.PopupStatusUpdateStopProcessOkButton,
                                                                  AppResources.PopupStatusUpdateStopProcessCancelButton);
            // Only a confirmed dialog is tracked and leads back to the root; cancelling leaves the
            // page as it is.
            if (response)
            {
                _tracker.AbordButtonClicked(this);
                await NavigationService.GoBackToRoot();
            }
        }

        public ExclusiveCommand EditCommand => _editCommand ?? (_editCommand = new ExclusiveCommand(async () =>
        {
            // Contournement solide suite au bug xf non résolu https://github.com/xamarin/Xamarin.Forms/issues/5669
            _tracker.EditButtonClicked(this);
            await NavigationService.GoBack("StatusUpdateQuestionsPage");
            // Fin du contournement
        }));

        /// <summary>
        /// The back action is logged before the base class does the actual navigation.
        /// </summary>
        override public async Task GoBack()
        {
            _tracker.GoBackClicked(this);
            await base.GoBack();
        }

        public void RefreshScreen()
        {
            RaisePropertyChanged(() => ExpiryDate);
            RaisePropertyChanged(() => ValidationErrors);
        }

        public Dictionary<string, string> ValidationErrors
        {
            get
            {
                return _validationErrors;
            }
            set
            {
                // The stored dictionary holds the translated labels, not the incoming keys, and a
                // null value stays null.
                _validationErrors = ReplaceKeyByLibelle(value);
                RaisePropertyChanged(() => ValidationErrors);
            }
        }


        /// <summary>
        /// Turns each error's field key into a display label, working in key order. If a key's last
        /// two characters parse to a positive number, it is treated as an indexed field. For
        /// example, in "Field03" the suffix "03" gives 3, so "WebServiceStatusUpdateFiled_FieldXX"
        /// is looked up and its placeholder is filled with "03". Other keys, such as "Name" or one
        /// ending in "00", are looked up as they stand.
        /// </summary>
        private Dictionary<string, string> ReplaceKeyByLibelle(IEnumerable<KeyValuePair<string, string>> param)
        {
            if (param == null )
            {
                return null;
            }
            var newValidationErrors = new Dictionary<string, string>();

            var resultMsg = string.Empty;
            var key = string.Empty;

            int messageIndex = 0;
            foreach (var x in param.OrderBy(i => i.Key))
            {
                messageIndex = 0;
                // Keys of two characters or fewer skip the index check and keep messageIndex at 0;
                // a failed parse also leaves it at 0.
                if (x.Key.Length > 2)
                    int.TryParse(x.Key.Substring(x.Key.Length - 2),out messageIndex);

                if (messageIndex > 0)
                {
                    key = x.Key.Substring(0, x.Key.Length - 2)+"XX";
                    resultMsg = _resxProvider.ResourceManager.GetString(string.Format(STATUS_UPDATE_FIELD_KEY_PREFIX, key));
                    if (!string.IsNullOrEmpty(resultMsg))
                    {
                        // The format argument is the raw two-character suffix, so its leading zero
                        // is kept.
                        resultMsg = string.Format(resultMsg, x.Key.Substring(x.Key.Length - 2));
                    }
                }
                else
                {
                    resultMsg = _resxProvider.ResourceManager.GetString(string.Format(STATUS_UPDATE_FIELD_KEY_PREFIX, x.Key));
                }

                // When no resource text is found, the original key becomes the label.
                if (string.IsNullOrEmpty(resultMsg))
                {
                    resultMsg = x.Key;
                }
                // Add throws ArgumentException if two entries end up with the same label.
                newValidationErrors.Add(resultMsg, x.Value);
            }
            return newValidationErrors;
        }
        /// <summary>
        /// This page is shown as step 3 of the status-update flow.
        /// </summary>
        public override int CurrentStep => 3;

        public string StatusUpdateValidationErrosMessage => AppResources.StatusUpdateValidationErrosMessage;

        /// <summary>
        /// The same resource text is passed through FormatKeyForAccessible for the accessibility
        /// binding.
        /// </summary>
        public string StatusUpdateValidationErrosAccessibilityMessage => AppResources.StatusUpdateValidationErrosMessage.FormatKeyForAccessible();
    }
}
