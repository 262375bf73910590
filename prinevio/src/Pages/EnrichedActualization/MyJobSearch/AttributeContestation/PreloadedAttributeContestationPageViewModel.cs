/*
 * Backs a popup page that shows one preloaded attribute answer and lets the user mark it contested
 * or withdraw the contestation. Init has to run before anything else: it records the answer, the
 * save callback, whether editing is allowed and the declaration period start, then ConfigurePage
 * picks the label, icon and status style for the current contested state. ActionCommand asks for
 * confirmation only when the answer is not yet contested. It then saves a clone with the flag
 * flipped, reports the choice to the tracker and closes the popup. On Android, the back button
 * closes an open popup before it falls back to GoBackCommand.
 */
using System;
using System.Threading.Tasks;
using System.Windows.Input;
using Xamarin.Forms;
using prinevio.Sources.Model.EnrichedActualization;
using prinevio.Sources.Model.EnrichedActualization.AnswerDetail.MyJobSearch.Attribute;
using prinevio.Sources.Pages.Component.PopupPages;
using prinevio.Sources.Pages.Constants;
using prinevio.Sources.Pages.EnrichedActualization.MyJobSearch.AttributeContestation.Components;
using prinevio.Sources.Pages.EnrichedActualization.MyJobSearch.AttributeContestation.Text;
using prinevio.Sources.Res;
using prinevio.Sources.Services.Authenticated;
using prinevio.Sources.Services.EnrichedActualization.Popups;
using NormeZo.Utils.Commands;
using NormeZo.Utils.Clonables;

namespace prinevio.Sources.Pages.EnrichedActualization.MyJobSearch.AttributeContestation
{
    public class PreloadedAttributeContestationPageViewModel : PeViewModelBase, IPreloadedAttributeContestationPageViewModel
    {
        #region Constants

        /// <summary>
        /// Domain string passed to the ExclusiveCommand behind DismissPopupCommand.
        /// </summary>
        internal const string DISMISS_COMMAND_DOMAIN = "domain_dismiss_can_execute_during_go_back";

        /// <summary>
        /// Built once in the static constructor and shared by every instance; ConfigurePage assigns
        /// it when the answer is contested.
        /// </summary>
        internal static readonly Style CONTESTED_STATUS_STYLE;

        internal static readonly Style UNCONTESTED_STATUS_STYLE;

        #endregion

        #region Fields 

        readonly IPopupPageManager _popupPageManager;
        readonly IEnrichedActualizationPopupService _popupService;
        readonly IEnrichedActualizationModel _dacModel;
        readonly IPreloadedAttributeContestationPageTracker _tracker;

        /// <summary>
        /// Comes from the page configuration and may be null; the toggle invokes it
        /// null-conditionally, so without it the page still tracks the click and closes.
        /// </summary>
        Action<IAnswerDetailAttribute> _saveAnswerDelegate;
        /// <summary>
        /// Created lazily on first access and then reused, so the binding always sees the same
        /// ExclusiveCommand instance.
        /// </summary>
        ICommand _actionCommand;
        ICommand _dismissPopupCommand;

        #endregion

        #region Constructors

        public PreloadedAttributeContestationPageViewModel(
            IPopupPageManager popupPageManager,
            IEnrichedActualizationPopupService popupService,
            IEnrichedActualizationModel dacModel,
            Model.Session.ISessionManager session,
            ILoginNavigationService navigationService,
            IPreloadedAttributeContestationPageTracker tracker) : base(session, navigationService)
        {
            _dacModel = dacModel;
            _popupPageManager = popupPageManager;
            _popupService = popupService;
            _tracker = tracker;
        }

        #endregion

        #region Public properties

        /// <summary>
        /// Not replaced after Init; a toggle saves a clone through the callback, so this property
        /// and the derived label, icon and style keep the state the page opened with.
        /// </summary>
        public IAnswerDetailAttribute InitialAnswer { get; private set; }

        public string ActionLabel { get; private set; }

        public string ActionIcon { get; private set; }

        public Style StatusStyle { get; private set; }

        public DateTime DeclarationMonth { get; private set; }

        public bool IsEditable { get; private set; }

        #endregion

        #region Commands

        /// <summary>
        /// A contested answer skips the popup and is uncontested straight away. An uncontested
        /// answer shows the confirmation popup; if it is declined, nothing is saved and the page
        /// stays open.
        /// </summary>
        public ICommand ActionCommand => _actionCommand ?? (_actionCommand = new ExclusiveCommand(async () =>
            {
                if (InitialAnswer.IsContested || await _popupService.ShowAttributeContestationConfirmationPopup())
                {
                    ToggleContestedProperty();
                    await _popupPageManager.GoBack();
                }
            }));

        #endregion

        #region Public methods 

        /// <summary>
        /// The configuration's InitialAnswer must not be null, since ConfigurePage reads
        /// IsContested from it.
        /// </summary>
        public void Init(AttributeContestationPageConfiguration pageConfiguration)
        {
            DeclarationMonth = _dacModel.CurrentDeclaration.DeclarationPeriodStartDate;
            _saveAnswerDelegate = pageConfiguration.SaveAttributeAction;
            InitialAnswer = pageConfiguration.InitialAnswer;
            IsEditable = pageConfiguration.IsEditable;
            ConfigurePage(InitialAnswer.IsContested);
        }

        /// <summary>
        /// Records the back click before closing, so the tracker sees it even if navigation is
        /// slow.
        /// </summary>
        public override async Task GoBack()
        {
            _tracker.GoBackClicked(this);
            await _popupPageManager.GoBack();
        }

        #endregion

        #region Private methods

        /// <summary>
        /// The contested state selects the opposite action: a contested answer shows the uncontest
        /// label and icon.
        /// </summary>
        private void ConfigurePage(bool isContested)
        {
            ActionLabel = isContested ? AppResources.DacPreloadedAttributeContestationActionUncontestLabel : AppResources.DacPreloadedAttributeContestationActionContestLabel;
            ActionIcon = isContested ? "dac_preloaded_action_uncontest" : "dac_preloaded_action_contest";
            StatusStyle = isContested ? CONTESTED_STATUS_STYLE : UNCONTESTED_STATUS_STYLE;
        }

        /// <summary>
        /// Reports a launch each time the item appears, not once per instance.
        /// </summary>
        public virtual void OnItemAppearing()
        {
            _tracker.PageLaunched(this);
        }

        public virtual void OnItemDisappearing()
        {
        }

        /// <summary>
        /// Sets the flag on the value returned by Clone and reads it back for tracking; tracking
        /// runs before the save callback.
        /// </summary>
        private void ToggleContestedProperty()
        {
            var newAnswer = InitialAnswer.Clone();
            newAnswer.IsContested = !InitialAnswer.IsContested;
            TrackContestation(newAnswer.IsContested);
            _saveAnswerDelegate?.Invoke(newAnswer);
        }

        /// <summary>
        /// True reports ContestClicked; false reports CancelContestationClicked.
        /// </summary>
        private void TrackContestation(bool isContested)
        {
            if (isContested)
            {
                _tracker.ContestClicked(this);
            }
            else
            {
                _tracker.CancelContestationClicked(this);
            }
        }

        #endregion

        #region Android

        /// <summary>
        /// Lazily created and reused, like ActionCommand.
        /// </summary>
        internal ICommand DismissPopupCommand
            => _dismissPopupCommand ?? (_dismissPopupCommand = new ExclusiveCommand(
                async () => await _popupService.DismissPopup(),
                domain: DISMISS_COMMAND_DOMAIN)
            );

        /// <summary>
        /// Returns true when one of the commands ran; it returns false only when neither an open
        /// popup's dismiss command nor GoBackCommand can execute.
        /// </summary>
        public bool HandleAndroidBackButton()
        {
            if (_popupService.HasPopupDisplayed() && DismissPopupCommand.CanExecute(null))
            {
                DismissPopupCommand.Execute(null);
                return true;
            }

            if (GoBackCommand.CanExecute(null))
            {
                GoBackCommand.Execute(null);
                return true;
            }

            return false;
        }

        #endregion

        #region Style

        static PreloadedAttributeContestationPageViewModel()
        {
            // Contested style pads 8 on both horizontal sides; the uncontested one uses 4 on the
            // left and 8 on the right.
            CONTESTED_STATUS_STYLE = new Style(typeof(StatusLabel))
            {
                Setters = {
                    new Setter { Property = StatusLabel.TextProperty, Value = AppResources.DacJobSearchContestedStatusLabel},
                    new Setter { Property = StatusLabel.IconSourceProperty, Value = "dac_preloaded_status_contested" },
                    new Setter { Property = VisualElement.BackgroundColorProperty, Value = UIConstants.DAC_PRELOADED_CONTESTED_COLOR },
                    new Setter { Property = StatusLabel.ContentPaddingProperty, Value = new Thickness(8, 0) }
                }
            };

            UNCONTESTED_STATUS_STYLE = new Style(typeof(StatusLabel))
            {
                Setters = {
                    new Setter { Property = StatusLabel.TextProperty, Value = AppResources.DacJobSearchPreloadedStatusLabel },
                    new Setter { Property = StatusLabel.IconSourceProperty, Value = "dac_preloaded_status_uncontested" },
                    new Setter { Property = VisualElement.BackgroundColorProperty, Value = UIConstants.DAC_PRELOADED_COLOR },
                    new Setter { Property = StatusLabel.ContentPaddingProperty, Value = new Thickness(4, 0, 8, 0) }
                }
            };
        }

        #endregion
    }
}
