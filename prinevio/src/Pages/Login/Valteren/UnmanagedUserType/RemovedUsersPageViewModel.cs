/*
 * Explains to a user, whose current user type the app does not handle, why the account cannot be
 * used, and offers a button that opens a registration website. The message comes from the current
 * session user's type, optionally with a formatted date, and there are two variants: one displayed
 * and one accessible for screen readers. Back navigation logs the click, runs an optional exit
 * callback and then navigates back. Init should be called before navigation so that the callback
 * is known.
 */
using System;
using System.Threading.Tasks;
using System.Windows.Input;
using NormeZo.CrossDevice;
using NormeZo.Utils.Formaters;
using NormeZo.Utils.Commands;
using prinevio.Sources.Model.Session;
using prinevio.Sources.Model.User;
using prinevio.Sources.Model.User.Enum;
using prinevio.Sources.Res;
using prinevio.Sources.Services.Authenticated;

namespace prinevio.Sources.Pages.Login.Valteren.UnmanagedUserType
{
    public class RemovedUsersPageViewModel : SpecificPopulationViewModelBase
    {
        ExclusiveCommand _webSiteCommand;
        /// <summary>
        /// Optional callback set by Init; GoBack skips it when it is null.
        /// </summary>
        Func<Task> _exitAction;

        readonly IRemovedUsersPageTracker _tracker;

        public RemovedUsersPageViewModel(
            ISessionManager session,
            ILoginNavigationService navigationService,
            IRemovedUsersPageTracker tracker) : base(session, navigationService)
        {
            _tracker = tracker;
        }

        public void Init(Func<Task> exitAction)
        {
            _exitAction = exitAction;
        }

        public override void OnAppearing()
        {
            base.OnAppearing();
            _tracker.PageLaunched(this);
        }

        /// <summary>
        /// The exit callback runs and is awaited before the base navigation, so it runs while this
        /// page is still shown.
        /// </summary>
        public override async Task GoBack()
        {
            _tracker.GoBackButtonClicked(this);
            if(_exitAction != null)
            {
                await _exitAction();
            }
            await base.GoBack();
        }

        public override string GoBackCommandDomain => "loginCommandDomain";

        /// <summary>
        /// Built lazily and cached, so bindings share one command; the click is recorded before the
        /// browser is opened.
        /// </summary>
        public override ICommand WebSiteCommand => _webSiteCommand ?? (_webSiteCommand = new ExclusiveCommand(() =>
                                                                      {
                                                                          _tracker.WebSiteButtonClicked(this);
                                                                          CrossDeviceService.Device.OpenUrl("https://candidat.jobagency.example/inscription/", false);
                                                                      }, "loginCommandDomain"));

        /// <summary>
        /// Both message properties read the session's current user on every get, so they follow
        /// changes to the session.
        /// </summary>
        public override string UserTypeMessage => MessageForUserType(Session.CurrentUser.UserInfo);

        public override string UserTypeMessageAccessible => MessageForUserType(Session.CurrentUser.UserInfo, true);

        public override bool HasWebSiteButton => true;

        /// <summary>
        /// Removed users and their draft variants, including the Mayotte equivalents, share a
        /// message per case; any other type gets the default text. A null userInfo returns the
        /// default resource as it is, without the accessible rewriting.
        /// </summary>
        private string MessageForUserType(PeUserInfo userInfo, bool accessible = false)
        {
            if (userInfo == null) return AppResources.UnmanagedUsersDefaultMessage;

            switch (userInfo.UserType)
            {
                case UserType.DE_REMOVED:
                case UserType.DE_MAYOTTE_REMOVED:
                    // A dated message is used only for a date strictly between MinValue and
                    // MaxValue; otherwise the no-date wording applies, so the text never shows a
                    // placeholder date.
                    if (userInfo.RadiationDate != default(DateTime) && userInfo.RadiationDate > DateTime.MinValue && userInfo.RadiationDate < DateTime.MaxValue)
                    {
                        return FormatMessage(AppResources.UnmanagedUsersMessageForRemoved, accessible, userInfo.RadiationDate);
                    }

                    return FormatMessage(AppResources.UnmanagedUsersMessageForRemovedNoDate, accessible);
                case UserType.DE_REMOVED_DRAFT_NOT_SENT:
                case UserType.DE_MAYOTTE_REMOVED_DRAFT_NOT_SENT:
                    return FormatMessage(AppResources.UnmanagedUsersMessageForRemovedWithDraftNotSent, accessible);
                case UserType.DE_REMOVED_DRAFT_SENT:
                case UserType.DE_MAYOTTE_REMOVED_DRAFT_SENT:
                    return FormatMessage(AppResources.UnmanagedUsersMessageForRemovedWithDraftSent, accessible);
                default:
                    return FormatMessage(AppResources.UnmanagedUsersDefaultMessage, accessible);
            }
        }

        /// <summary>
        /// For the accessible variant, every § character is removed and the site domain text is
        /// replaced with the accessibility URL resource, so a screen reader gets a readable form.
        /// </summary>
        private string FormatMessage(string message,
                                     bool isAccessible,
                                     DateTime date = default)
        {
            if (isAccessible)
            {
                message = message.Replace("§", "").Replace("jobagency.example", AppResources.AccessibilitySeldeToUrl);
            }

            // This check repeats the range test, so a date that is default or out of range returns
            // the message unchanged.
            if (date != default && date > DateTime.MinValue && date < DateTime.MaxValue)
            {
                // Screen readers get a spelled-out month name while the display text uses numeric
                // day/month/year; ToString without a culture uses the current culture for month
                // names.
                string dateFormat = isAccessible ? "d MMMM yyyy" : "dd/MM/yyyy";
                string dateFormattedAsString = date.ToString(dateFormat);
                return ParameterizedStringFormater.Format(message, dateFormattedAsString);
            }

            return message;
        }
    }
}
