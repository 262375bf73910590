/*
 * Shared logic for the screens where a user picks how to authenticate locally. Each subclass
 * supplies its own texts, while this base stores the exit callback and the eligible mode. It sends
 * both the cancel command and back navigation through one confirmation dialog, and it picks face,
 * touch or fallback text. Pages call Init right after building their buttons. Init is the only
 * place that sets the callback and the mode, and it then announces the change and records the
 * launch.
 */
using System.Threading.Tasks;
using System.Windows.Input;
using prinevio.Sources.Pages.Utils;
using prinevio.Sources.Services.Auth;
using prinevio.Sources.Services.Authenticated;
using prinevio.Sources.Model.Session;
using prinevio.Sources.Res;
using NormeZo.Dialogs;
using NormeZo.Utils.Commands;

namespace prinevio.Sources.Pages.Auth.ModeSelection
{
    public abstract class AuthModeSelectionViewModelBase : PeViewModelBase
    {
        public readonly IDialogManager DialogManager;
        public readonly AuthModeSelectionPageTracker Tracker;
        private readonly ExclusiveCommand _cancelCommand;
        public abstract bool IsCancelVisible { get; }
        public abstract string MainText { get; }
        public abstract string CancelPopupTitle { get; }
        public abstract string CancelPopupMessage { get; }
        public abstract string CancelPopupOkButton { get; }
        public abstract string CancelPopupCancelButton { get; }
        internal AuthModeSelectionPageExitAction ExitAction { get; private set; }
        public LocalAuthMode EligibleAuthMode { get; private set; }
        protected AuthModeSelectionViewModelBase(ISessionManager session, ILoginNavigationService navigationService, IDialogManager dialogManager, AuthModeSelectionPageTracker tracker) : base(session, navigationService)
        {
            DialogManager = dialogManager;
            Tracker = tracker;
            // Every command built here and in the subclasses passes the same domain string, which
            // GoBackCommandDomain also returns.
            _cancelCommand = new ExclusiveCommand(
                async () => await Cancel(),
                "loginCommandDomain"
            );
        }
        public void Init(AuthModeSelectionPageExitAction exitAction, LocalAuthMode eligibleAuthMode)
        {
            ExitAction = exitAction;
            EligibleAuthMode = eligibleAuthMode;
            // Runs after both properties are set, so overrides read the new mode; subclasses
            // override it to re-announce texts derived from the mode.
            OnEligibleAuthModeChanged();

            // Tracking
            Tracker.PageLaunched(this);
        }

        protected async Task Cancel()
        {
            var confirmed = await DialogManager.ShowMessageAsync(CancelPopupMessage,
                CancelPopupTitle,
                CancelPopupOkButton,
                CancelPopupCancelButton);
            // A declined dialog returns here with no tracking and no exit call.
            if (!confirmed)
                return;

            // Tracking
            Tracker.CancelButtonClicked(this);

            // A confirmed cancel reports Canceled, paired with PIN_CODE as the mode.
            await ExitAction?.Invoke(PageExitResultStatus.Canceled, LocalAuthMode.PIN_CODE);
        }

        /// <summary>
        /// Back navigation shares the cancel path, so it also asks for confirmation first.
        /// </summary>
        public override Task GoBack() => Cancel();

        public virtual ICommand CancelCommand => _cancelCommand;

        public override string GoBackCommandDomain => "loginCommandDomain";

        /// <summary>
        /// Face is tested before touch, so a mode for which both checks hold gets the face text;
        /// any other mode falls through to textElse.
        /// </summary>
        protected string SelectTextByEligibility(string textForFaceId, string textForTouchId, string textElse)
        {
            if (EligibleAuthMode.IsFaceId())
                return textForFaceId;
            
            if (EligibleAuthMode.IsTouchId())
                return textForTouchId;
            
            return textElse;
        }

        public virtual void OnEligibleAuthModeChanged()
        {
            RaisePropertyChanged(nameof(EligibleAuthMode));
        }
    }
}
