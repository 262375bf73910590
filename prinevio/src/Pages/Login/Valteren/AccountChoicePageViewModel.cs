/*
 * Lets the user either resume the stored account's session or switch to a full login, then reports
 * the choice to whoever opened the page. The caller must call Init first, which supplies the exit
 * callback, arms the one-shot guard and reads the stored account name. The two commands and GoBack
 * each log to the tracker, then route their outcome through CallExitTask, so the callback receives
 * exactly one ValterenConnectionMethod per Init.
 */
using System.Threading.Tasks;
using System.Windows.Input;
using SeldeTo.Core.Component.Navigation;
using NormeZo.Utils.Commands;
using prinevio.Sources.Model.Session;
using prinevio.Sources.Services.Auth.Account;
using prinevio.Sources.Services.Authenticated;

namespace prinevio.Sources.Pages.Login.Valteren
{
    public class AccountChoicePageViewModel : PePageViewModel<ILoginNavigationService>
    {
        private readonly IAccountService _accountService;
        private readonly ILoginNavigationService _navigationService;
        private readonly IAccountChoicePageTracker _tracker;

        /// <summary>
        /// Callback supplied by Init that receives the user's decision; it stays null, and is never
        /// invoked, until Init runs.
        /// </summary>
        internal AccountChoicePageExitTask ExitTask { get; private set; }

        public AccountChoicePageViewModel(
            ILoginNavigationService navigationService,
            IAccountService accountService,
            IAccountChoicePageTracker tracker) : base(navigationService)
        {
            _accountService = accountService;
            _navigationService = navigationService;
            _tracker = tracker;
        }

        /// <summary>
        /// Calling Init again re-arms the guard, so a later choice can reach the new callback.
        /// </summary>
        public void Init(AccountChoicePageExitTask exitAction)
        {
            ExitTask = exitAction;
            _canCallExitTask = true;
            // The account name is read only here, so it reflects the stored account at Init time.
            AccountNameLabel = _accountService.StoredAccountName();
        }

        public override void OnAppearing()
        {
            base.OnAppearing();
            _tracker.PageLaunched(this);
        }

        public string AccountNameLabel { get; private set; }

        ICommand _changeAccountCommand;
        public ICommand ChangeAccountCommand => _changeAccountCommand ?? (_changeAccountCommand = new ExclusiveCommand(async () =>
        {
            _tracker.ChangeAccountClicked(this);
            await CallExitTask(ValterenConnectionMethod.FullLogin);
        }, GoBackCommandDomain));

        ICommand _restoreAccountSessionCommand;
        /// <summary>
        /// Passes the same domain string as the page's back handling, which is also the one the
        /// OAuth2 configuration uses.
        /// </summary>
        public ICommand RestoreAccountSessionCommand => _restoreAccountSessionCommand ?? (_restoreAccountSessionCommand = new ExclusiveCommand(async () =>
        {
            _tracker.ConfirmAccountClicked(this);
            // The page is popped before the callback runs, so the callback starts once this page
            // has left the stack.
            await _navigationService.GoBack(true);
            await CallExitTask(ValterenConnectionMethod.RestoreSessionFromAccount);
        }, GoBackCommandDomain));

        public override string GoBackCommandDomain => "loginCommandDomain";

        /// <summary>
        /// Back navigation reports Cancel, after the base navigation completes, unless an earlier
        /// choice already consumed the callback.
        /// </summary>
        public override async Task GoBack()
        {
            _tracker.BackClicked(this);
            await base.GoBack();
            await CallExitTask(ValterenConnectionMethod.Cancel);
        }

        /// <summary>
        /// False until Init, and cleared on first use, so a second command or a later GoBack cannot
        /// call ExitTask twice; before Init no call is made, which also avoids invoking a null
        /// delegate.
        /// </summary>
        bool _canCallExitTask;
        async Task CallExitTask(ValterenConnectionMethod result)
        {
            if(_canCallExitTask)
            {
                _canCallExitTask = false;
                await ExitTask(result);
            }
        }
    }
}
