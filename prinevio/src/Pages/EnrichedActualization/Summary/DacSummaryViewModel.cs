/*
 * Drives the summary step of a declaration. It builds the period labels from the current
 * declaration's end date and exposes visibility flags that hide or show summary sections. It also
 * runs the continue flow: validate inside a modal loading action, record tracking, then navigate
 * to confirmation. A blocking validation error shows its own popup. Any other failure either ends
 * silently when the session is no longer logged in, or offers retry or exit. Init must run before
 * the period texts have values, since nothing else sets them.
 */
using System;
using System.Threading.Tasks;
using System.Windows.Input;
using NormeZo.LoggerFacade;
using NormeZo.Utils.Commands;
using prinevio.Sources.Res;
using prinevio.Sources.Services.Authenticated;
using prinevio.Sources.Model.EnrichedActualization;
using prinevio.Sources.Model.EnrichedActualization.Declaration;
using prinevio.Sources.Model.Session;
using prinevio.Sources.Pages.EnrichedActualization.Utils;
using prinevio.Sources.Services.EnrichedActualization.Popups;
using prinevio.Sources.Services.EnrichedActualization.Exceptions;
using prinevio.Sources.Utils.Accessibility;
using SeldeTo.Core.ActionsManager;

namespace prinevio.Sources.Pages.EnrichedActualization.Summary
{
    public class DacSummaryViewModel : PeViewModelBase, IDacSummaryViewModel
    {
        private readonly IEnrichedActualizationModel _model;
        private readonly IDacSummaryPageTracker _tracker;
        private readonly IModalActionsManager _modalActionsManager;
        private readonly IEnrichedActualizationPopupService _popupService;

        private static readonly ILogger LOGGER = Log.ForContext<DacSummaryViewModel>();

        public DacSummaryViewModel(ISessionManager session, ILoginNavigationService navigationService, IDacSummaryPageTracker tracker, IEnrichedActualizationModel model, IModalActionsManager modalActionsManager, IEnrichedActualizationPopupService popupService) : base(session, navigationService)
        {
            _tracker = tracker;
            _model = model;
            _modalActionsManager = modalActionsManager;
            _popupService = popupService;
        }

        /// <summary>
        /// Fills the period labels once. Their setters are private, so until Init is called both
        /// properties stay null.
        /// </summary>
        public void Init()
        {
            UpdatePeriodTexts();
        }

        public override void OnAppearing()
        {
            base.OnAppearing();

            // The declaration sent is the model's current one at the moment the page appears, so
            // every appearance logs a fresh launch.
            _tracker.PageLaunched(this, _model.CurrentDeclaration);
        }

        public override Task GoBack()
        {
            // Tracking happens before navigation is delegated, so the back click is recorded even
            // if navigation is slow or fails.
            _tracker.GoBackClicked(this);
            return base.GoBack();
        }

        void UpdatePeriodTexts()
        {
            PeriodText = string.Format(AppResources.EnrichedActualizationSummaryDeclarationPeriodLabel, _model.CurrentDeclaration.DeclarationPeriodEndDate);
            // The same end date fills an accessibility variant of the label format, giving screen
            // readers their own text.
            PeriodTextAccessibilityName = string.Format(AppResources.EnrichedActualizationSummaryDeclarationPeriodLabel.FormatKeyForAccessible(), _model.CurrentDeclaration.DeclarationPeriodEndDate);
        }

        async Task Save()
        {
            try
            {
                // If validation throws, the steps after it are skipped, so no continue or saved
                // event is logged and no navigation happens.
                await _modalActionsManager.ExecuteModalAction(
                    _model.ValidateDeclaration,
                    AppResources.EnrichedActualizationSaveLoadingMessage);

                // A continue click is recorded only after validation succeeds; a failed attempt
                // records SaveHadError instead.
                _tracker.ContinueClicked(this);
                _tracker.SummarySaved(this, true);
                await NavigationService.NavigateTo("EnrichedActualizationConfirmationPage");
            }
            catch (DacBlockingErrorException e)
            {
                // Blocking errors carry their own label and offer no retry; the popup result is
                // tracked and the user stays on the page.
                LOGGER.Error("EnrichedActualizationSummaryViewModel->ContinueCommand Save Summary error : ", e);
                _tracker.SaveHadError(this);
                var result = await _popupService.ShowBlockingErrorPopup(e.DacErrorLabel);
                _tracker.ClosedBlockingErrorPopup(this, result);
            }
            catch (Exception e)
            {
                // When the session has ended, the failure is treated as a side effect of logout
                // and no error popup or error tracking is shown.
                if (!IsLoggedIn)
                {
                    LOGGER.Debug("Session has expired. The application will go back to root.");
                    return;
                }

                LOGGER.Error("EnrichedActualizationSummaryViewModel->ContinueCommand Save Summary error : ", e);
                _tracker.SaveHadError(this);

                var result = await _popupService.ShowSaveErrorPopup();

                switch (result)
                {
                    case RetryPopupResult.Retry:
                        // Retry calls Save again recursively, so each repeated failure adds one
                        // more nested call and one more popup.
                        await Save();
                        break;

                    case RetryPopupResult.ExitWithoutSaving:
                        // Leaving without saving records an unsuccessful save, then returns to the
                        // steps page.
                        _tracker.SummarySaved(this, false);
                        await NavigationService.GoBack("EnrichedActualizationStepsPage", true);
                        break;

                    // Any other popup result leaves the user on the summary page with nothing
                    // tracked.
                    default:
                        break;
                }
            }

        }
        /// <summary>
        /// The command is built lazily on first access and then reused; editing records the click
        /// and returns to the steps page.
        /// </summary>
        public ICommand EditCommand => _editCommand ?? (_editCommand = new ExclusiveCommand(() =>
        {
            _tracker.EditClicked(this);
            return NavigationService.GoBack("EnrichedActualizationStepsPage", true);
        }));

        public ICommand ContinueCommand => _continueCommand ?? (_continueCommand = new ExclusiveCommand(() => Save()));

        ICommand _editCommand;
        ICommand _continueCommand;

        /// <summary>
        /// The step number depends on whether the declaration is light, so the title's numbering
        /// differs between the two kinds.
        /// </summary>
        public string PageTitle => string.Format(AppResources.DacSummaryPageTitle, DacStepUtils.GetSummaryStepNumber(Declaration.IsDacLight));
        public IEnrichedActualizationDeclaration Declaration => _model.CurrentDeclaration;
        /// <summary>
        /// This is the same end date that the period labels are built from.
        /// </summary>
        public DateTime ExpiryDate => Declaration.DeclarationPeriodEndDate;

        string _periodText;
        public string PeriodText
        {
            get => _periodText;
            private set
            {
                // The property change is raised only when the text actually differs; two nulls
                // count as equal, so setting null again raises nothing.
                if (!string.Equals(_periodText, value))
                {
                    _periodText = value;
                    RaisePropertyChanged();
                }
            }
        }

        string _periodTextAccessibilityName;
        public string PeriodTextAccessibilityName
        {
            get => _periodTextAccessibilityName;
            private set
            {
                if (!string.Equals(_periodTextAccessibilityName, value))
                {
                    _periodTextAccessibilityName = value;
                    RaisePropertyChanged();
                }
            }
        }

        /// <summary>
        /// Light declarations hide the job search summary section.
        /// </summary>
        public bool IsJobSearchSummaryVisible => !Declaration.IsDacLight;
        public bool IsMaintainRegistrationSummaryVisible => Declaration.ShowMaintainRegistrationQuestion;
    }
}
