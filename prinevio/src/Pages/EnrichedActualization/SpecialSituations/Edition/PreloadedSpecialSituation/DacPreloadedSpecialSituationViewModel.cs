/*
 * Backs a page that shows one preloaded special situation of a statement and lets the user contest
 * it or withdraw the contestation. Init casts the given statement, stores the situation and sets
 * the action button's label and icon. The action button toggles the contested flag, after a
 * confirmation popup when the situation is not yet contested. It then puts the situation back into
 * the statement's list and navigates back. Subclasses supply the popup texts and may override the
 * init, toggle and page-update steps.
 */
using System.Threading.Tasks;
using System.Windows.Input;
using GalaSoft.MvvmLight;
using SeldeTo.Core.Component.Navigation;
using prinevio.Sources.Model.EnrichedActualization.AnswerDetail.SpecialSituations;
using prinevio.Sources.Model.EnrichedActualization.Statements.SpecialSituations;
using prinevio.Sources.Model.Session;
using prinevio.Sources.Res;
using prinevio.Sources.Services.Authenticated;
using prinevio.Sources.Services.EnrichedActualization.Popups;
using NormeZo.Utils.Commands;

namespace prinevio.Sources.Pages.EnrichedActualization.SpecialSituations.Edition.PreloadedSpecialSituation {
    public abstract class DacPreloadedSpecialSituationViewModel<TStatement, TAnswerDetail> : PeViewModelBase, IDacPreloadedSpecialSituationViewModel
        where TStatement : ISpecialSituationsStatement<TStatement, TAnswerDetail>
        where TAnswerDetail : SpecialSituationAnswerDetail {
        /// <summary>
        /// Passed as the second ExclusiveCommand argument of the dismiss command, whereas the
        /// action button uses "default".
        /// </summary>
        internal const string DISMISS_COMMAND_DOMAIN = "domain_dismiss_can_execute_during_go_back";

        readonly IEnrichedActualizationPopupService _popupService;

        ICommand _actionButtonCommand;
        ICommand _dismissPopupCommand;
        IPreloadedSpecialSituation _preloadedSpecialSituation;

        string _headbandPreloadedText;
        string _actionButtonLabel;
        string _actionButtonIcon;

        public DacPreloadedSpecialSituationViewModel(ISessionManager session, ILoginNavigationService navigationService, IEnrichedActualizationPopupService popupService)
            : base(session, navigationService) {
            _popupService = popupService;
        }

        public virtual void Init(DacPreloadedSpecialSituationInitParams initParams) {
            // Explicit cast, so a statement of another type throws here.
            Statement = (TStatement)initParams.Statement;
            PreloadedSpecialSituation = initParams.PreloadedSpecialSituation;

            // Must run after the situation is set, since UpdatePage reads its IsContested flag.
            UpdatePage();
        }

        /// <summary>
        /// Returns true when the back press was handled. An open popup is dismissed first, and only
        /// otherwise does it navigate back. False lets the caller apply its own default.
        /// </summary>
        public bool HandleAndroidBackButton() {
            if (_popupService.HasPopupDisplayed() && DismissPopupCommand.CanExecute(null)) {
                DismissPopupCommand.Execute(null);
                return true;
            }

            if (GoBackCommand.CanExecute(null)) {
                GoBackCommand.Execute(null);
                return true;
            }

            return false;
        }

        protected abstract string ContestationPopupTitle { get; }
        protected abstract string ContestationPopupMessage { get; }
        protected abstract string ContestationPopupMainActionLabel { get; }

        protected virtual async Task ContestOrUncontestPreloadedSpecialSituation() {
            // Short-circuits: an already contested situation is uncontested at once with no popup.
            // Otherwise the toggle happens only if the confirmation popup returns true, and
            // declining changes nothing.
            if (PreloadedSpecialSituation.IsContested || await _popupService.ShowSpecialSituationsContestationConfirmationPopup(ContestationPopupTitle, ContestationPopupMessage, ContestationPopupMainActionLabel)) {
                await ToggleIsContested();
            }
        }

        /// <summary>
        /// Order matters: flip the flag, refresh the button texts, replace the list entry, and only
        /// then leave the page.
        /// </summary>
        protected virtual async Task ToggleIsContested() {
            PreloadedSpecialSituation.IsContested = !PreloadedSpecialSituation.IsContested;

            UpdatePage();

            TriggerPreloadedCollectionChanged();

            await NavigationService.GoBack(true);
        }

        void TriggerPreloadedCollectionChanged() {
            // Matches with Equals, not by reference. If nothing matches, the list is left
            // unchanged.
            var index = Statement.PreloadedSpecialSituations.FindIndex(item => item.Equals(PreloadedSpecialSituation));
            if (index >= 0) { // Always update statement, since hashcodes of previous and new objects are probably different. And then, PropertyChanged won't be triggered if only the IsContested prop is changed in a SpecialSituation
                // Removing and reinserting at the same index keeps the order: an item found at
                // index 2 goes back at index 2, but the list now reports a change.
                Statement.PreloadedSpecialSituations.RemoveAt(index);
                Statement.PreloadedSpecialSituations.Insert(index, PreloadedSpecialSituation);
            }
        }

        protected virtual void UpdatePage() {
            // With IsContested true the button offers to withdraw the contestation; with false it
            // offers to contest.
            ActionButtonLabel = PreloadedSpecialSituation.IsContested ? AppResources.DacSpecialSituationsLeaveUncontestButtonLabel : AppResources.DacSpecialSituationsLeaveContestationButtonLabel;
            ActionButtonIcon = PreloadedSpecialSituation.IsContested ? "dac_preloaded_uncontest_icon" : "dac_preloaded_contest_icon";
        }

        #region Commands

        /// <summary>
        /// Built on first access and cached in the field, so every binding gets the same command
        /// instance.
        /// </summary>
        public ICommand ActionButtonCommand => _actionButtonCommand ?? (_actionButtonCommand = new ExclusiveCommand(async () => await ContestOrUncontestPreloadedSpecialSituation(), "default"));
        internal ICommand DismissPopupCommand => _dismissPopupCommand ?? (_dismissPopupCommand = new ExclusiveCommand(async () => await _popupService.DismissPopup(), DISMISS_COMMAND_DOMAIN));

        #endregion

        #region Properties

        /// <summary>
        /// A plain auto-property: assigning it raises no PropertyChanged.
        /// </summary>
        public TStatement Statement { get; set; }
        /// <summary>
        /// The setter is private, so only Init assigns it. The event is raised only when a
        /// different reference is stored.
        /// </summary>
        public IPreloadedSpecialSituation PreloadedSpecialSituation {
            get => _preloadedSpecialSituation;
            private set {
                if (_preloadedSpecialSituation != value) {
                    _preloadedSpecialSituation = value;
                    RaisePropertyChanged();
                }
            }
        }

        /// <summary>
        /// This class never sets it; only subclasses can, through the protected setter.
        /// </summary>
        public string HeadbandPreloadedText {
            get => _headbandPreloadedText;
            protected set {
                if (_headbandPreloadedText != value) {
                    _headbandPreloadedText = value;
                    RaisePropertyChanged();
                }
            }
        }

        public string ActionButtonLabel {
            get => _actionButtonLabel;
            protected set {
                if (_actionButtonLabel != value) {
                    _actionButtonLabel = value;
                    RaisePropertyChanged();
                }
            }
        }

        public string ActionButtonIcon {
            get => _actionButtonIcon;
            protected set {
                if (_actionButtonIcon != value) {
                    _actionButtonIcon = value;
                    RaisePropertyChanged();
                }
            }
        }

        #endregion
    }
}
