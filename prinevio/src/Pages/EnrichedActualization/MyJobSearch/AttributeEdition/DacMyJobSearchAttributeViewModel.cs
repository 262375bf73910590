/*
 * Base view model for a popup page that adds or edits one job-search attribute answer. Init stores
 * the save and delete callbacks, takes the referential from the shared job-search context, and
 * keeps two answers: InitialAnswer as received and Answer, obtained through Clone, which the page
 * edits. Whether the configuration held an answer selects update or add mode, which sets the
 * title, the button labels and whether the secondary button deletes or cancels. Every exit except
 * saving and deleting passes through the private GoBack, which asks for confirmation only when
 * Answer no longer equals InitialAnswer. The commands and GoBack read state set by Init, so Init
 * runs first.
 */
using System.Threading.Tasks;
using System.Windows.Input;
using System;
using NormeZo.Utils.Clonables;
using NormeZo.Utils.Commands;
using prinevio.Sources.Pages.Component.PopupPages;
using prinevio.Sources.Model.EnrichedActualization.JobSearch;
using prinevio.Sources.Services.EnrichedActualization.Popups;
using prinevio.Sources.Res;
using prinevio.Sources.Model.EnrichedActualization.AnswerDetail.MyJobSearch.Attribute;
using prinevio.Sources.Model.EnrichedActualization.Data.MyJobSearchReferential.Attribute;
using prinevio.Sources.Model.Session;
using prinevio.Sources.Services.Authenticated;
using prinevio.Sources.Pages.Component;

namespace prinevio.Sources.Pages.EnrichedActualization.MyJobSearch.AttributeEdition
{
    public abstract class DacMyJobSearchAttributeViewModel<TRef, TAnswer> : PeViewModelBase, IDacMyJobSearchAttributeViewModel<TAnswer>
        where TRef : class, IReferentialAttribute
        where TAnswer : class, IAnswerDetailAttribute
    {
        /// <summary>
        /// Given as the second argument to the ExclusiveCommand behind DismissPopupCommand; the
        /// other commands here are created without it.
        /// </summary>
        internal const string DISMISS_COMMAND_DOMAIN = "domain_dismiss_can_execute_during_go_back";

        private readonly IJobSearchContext _jobSearchContext;
        private readonly IEnrichedActualizationPopupService _popupService;
        private readonly IPopupPageManager _popupPageManager;
        private readonly IDacMyJobSearchAttributePageTracker _tracker;

        private ICommand _mainCommand;
        private ICommand _cancelCommand;
        private ICommand _deleteCommand;
        private Action<TAnswer> _saveAttributeAction;
        private Action<TAnswer> _deleteAttributeAction;

        public TRef Referential { get; private set; }
        public TAnswer Answer { get; private set; }
        public TAnswer InitialAnswer { get; private set; }
        public bool IsFirstAnswerAttribute { get; private set; }

        protected DacMyJobSearchAttributeViewModel(ISessionManager session, ILoginNavigationService navigationService, IJobSearchContext jobSearchContext, IEnrichedActualizationPopupService popupService, IPopupPageManager popupPageManager, IDacMyJobSearchAttributePageTracker tracker) : base(session, navigationService)
        {
            _jobSearchContext = jobSearchContext;
            _popupService = popupService;
            _popupPageManager = popupPageManager;
            _tracker = tracker;
        }

        public virtual void Init(AttributeEditionPageConfiguration<TAnswer> config)
        {
            _saveAttributeAction = config.SaveAttributeAction;
            _deleteAttributeAction = config.DeleteAttributeAction;

            // The cast goes through object because a generic TRef cannot be cast to directly; a
            // null attribute stays null, and an attribute of another type throws
            // InvalidCastException.
            Referential = (TRef) (object) _jobSearchContext.Attribute;

            // A new entry starts from the subclass default, so InitialAnswer is never null after
            // this line.
            InitialAnswer = config.InitialAnswer != null ? config.InitialAnswer : CreateDefaultAnswer();
            // IsAttributeModified compares Answer back to InitialAnswer, so edits only count as
            // changes if these two are distinct objects.
            Answer = (TAnswer) ((IClonable<IAnswerDetailAttribute>) InitialAnswer).Clone();
            IsFirstAnswerAttribute = config.IsFirstAnswerAttribute;

            // The mode comes from the configuration rather than from InitialAnswer, because
            // InitialAnswer was just given a default and is never null.
            SetupPageMode(config.InitialAnswer != null);
        }

        private void SetupPageMode(bool isUpdateMode)
        {
            PageTitle = isUpdateMode ? AppResources.DacMyJobSearchAttributeUpdateOnePageTitle : AppResources.DacMyJobSearchAttributeAddOnePageTitle;
            MainButtonLabel = isUpdateMode ? AppResources.DacEditAttributeValidateButton : AppResources.DacEditAttributeAddButton;
            SecondaryButtonLabel = isUpdateMode ? AppResources.DacEditAttributeDeleteButton : AppResources.DacEditAttributeCancelButton;
            // Reading DeleteCommand or CancelCommand here creates the command lazily.
            SecondaryCommand = isUpdateMode ? DeleteCommand : CancelCommand;
        }

        public virtual void OnItemAppearing() 
        {
            _tracker.PageLaunched(this);
        }

        public virtual void OnItemDisappearing()
        {
        }

        public override async Task GoBack()
        {
            // Back navigation is tracked as GoBackClicked, while the cancel button uses the same
            // path with CancelClicked.
            await GoBack(_tracker.GoBackClicked);
        }

        /// <summary>
        /// With no changes, the page tracks and closes at once. With changes, it closes only if the
        /// stop-process popup is validated; otherwise nothing is tracked and the page stays open.
        /// </summary>
        private async Task GoBack(Action<IDacMyJobSearchAttributeViewModel> trackAction)
        {
            if (IsAttributeModified())
            {
                bool isPopupValidated = await _popupService.ShowDetailStopProcessPopup();
                if (isPopupValidated)
                {
                    trackAction?.Invoke(this);
                    await CustomGoBack();
                }
            }
            else
            {
                trackAction?.Invoke(this);
                await CustomGoBack();
            }
        }

        /// <summary>
        /// Subclasses can override this to change how the page closes after the confirmation and
        /// tracking steps.
        /// </summary>
        protected virtual async Task CustomGoBack()
        {
            await _popupPageManager.GoBack();
        }

        protected bool IsAttributeModified()
        {
            // Relies on the answer type implementing IEquatable of IAnswerDetailAttribute;
            // otherwise this cast throws.
            return !((IEquatable<IAnswerDetailAttribute>) Answer).Equals(InitialAnswer);
        }

        /// <summary>
        /// If required fields are missing, the returned task is the error popup and the page stays
        /// open. Otherwise tracking runs before the save callback, and the callback receives the
        /// edited Answer.
        /// </summary>
        public ICommand MainCommand => _mainCommand ?? (_mainCommand = new ExclusiveCommand(
            () =>
            {
                if (!CheckRequiredFields()) 
                {
                    return _popupService.ShowRequiredFieldsErrorPopup(GetRequiredFieldsErrorPopupTitle(), GetRequiredFieldsErrorPopupMessage());
                }
                else
                {
                    _tracker.ValidateClicked(this);
                    _saveAttributeAction?.Invoke(Answer);
                    return _popupPageManager.GoBack();
                }
            }
        ));

        /// <summary>
        /// In add mode the secondary button runs this, so cancelling a modified new entry also
        /// shows the stop-process confirmation.
        /// </summary>
        public ICommand CancelCommand => _cancelCommand ?? (_cancelCommand = new ExclusiveCommand(async () =>
        {
            await GoBack(_tracker.CancelClicked);
        }
        ));

        /// <summary>
        /// The delete callback receives InitialAnswer, the answer the caller supplied, not the
        /// edited copy; a declined confirmation leaves everything unchanged.
        /// </summary>
        public ICommand DeleteCommand => _deleteCommand ?? (_deleteCommand = new ExclusiveCommand(async () =>
        {
            bool isPopupValidated = await _popupService.ShowDetailDeletionConfirmationPopup();
            if (isPopupValidated)
            {
                _tracker.DeleteClicked(this);
                _deleteAttributeAction?.Invoke(InitialAnswer);
                await _popupPageManager.GoBack();
            }
        }));

        /// <summary>
        /// Subclass hooks: the required-field check and error popup texts drive MainCommand, and
        /// CreateDefaultAnswer seeds add mode.
        /// </summary>
        protected abstract bool CheckRequiredFields();
        protected abstract TAnswer CreateDefaultAnswer();
        protected abstract string GetRequiredFieldsErrorPopupTitle();
        protected abstract string GetRequiredFieldsErrorPopupMessage();

        private string _pageTitle;
        public string PageTitle
        {
            get => _pageTitle;
            private set
            {
                // Notifies only on an actual change, so repeated Init calls with the same mode
                // raise no events.
                if (_pageTitle != value)
                {
                    _pageTitle = value;
                    RaisePropertyChanged(nameof(PageTitle));
                }
            }
        }

        private string _mainButtonLabel;
        public string MainButtonLabel
        {
            get => _mainButtonLabel;
            private set
            {
                if (_mainButtonLabel != value)
                {
                    _mainButtonLabel = value;
                    RaisePropertyChanged(nameof(MainButtonLabel));
                }
            }
        }

        private string _secondaryButtonLabel;
        public string SecondaryButtonLabel
        {
            get => _secondaryButtonLabel;
            private set
            {
                if (_secondaryButtonLabel != value)
                {
                    _secondaryButtonLabel = value;
                    RaisePropertyChanged(nameof(SecondaryButtonLabel));
                }
            }
        }

        private ICommand _secondaryCommand;
        public ICommand SecondaryCommand
        {
            get => _secondaryCommand;
            private set
            {
                if (_secondaryCommand != value)
                {
                    _secondaryCommand = value;
                    RaisePropertyChanged(nameof(SecondaryCommand));
                }
            }
        }

        ICommand _dismissPopupCommand;
        internal ICommand DismissPopupCommand => _dismissPopupCommand ?? (_dismissPopupCommand = new ExclusiveCommand(async () => 
        {
            await _popupService.DismissPopup();
        }, DISMISS_COMMAND_DOMAIN));

        /// <summary>
        /// Returns true when the press was handled here. An open popup is dismissed first; only
        /// with no popup shown is the base GoBackCommand tried. False tells the caller neither
        /// command could execute.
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
    }
}
