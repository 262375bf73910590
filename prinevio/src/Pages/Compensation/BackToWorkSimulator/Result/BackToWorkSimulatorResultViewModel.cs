/*
 * Backs the simulator result page. Figures and labels that depend only on the simulation criteria
 * are filled in synchronously by Init. The simulation itself runs later through LoadDataAction,
 * which the LoadingViewViewModel created in Init receives. A successful simulation fills in the
 * tax amounts, the allocation estimate and the remaining-days label. A no-allocation exception
 * only clears HasAllocation, and any other exception puts the loading view into its error state.
 * Each page launch, back action, end click, allocation change and simulation error is reported to
 * the tracker.
 */
using System;
using System.Globalization;
using System.Threading.Tasks;
using System.Windows.Input;
using prinevio.Sources.Model.BackToWorkSimulator;
using prinevio.Sources.Model.Session;
using prinevio.Sources.Pages.Component.Loading;
using prinevio.Sources.Res;
using prinevio.Sources.Services.Authenticated;
using prinevio.Sources.Services.BackToWorkSimulator.Exceptions;
using prinevio.Sources.Utils.Accessibility;
using NormeZo.LoggerFacade;
using NormeZo.Utils.Commands;
using NormeZo.Utils.Formaters;

namespace prinevio.Sources.Pages.Compensation.BackToWorkSimulator.Result
{
    public class BackToWorkSimulatorResultViewModel : PeViewModelBase, IBackToWorkSimulatorResultViewModel
    {
        private readonly ILogger Logger = Log.ForContext<BackToWorkSimulatorResultViewModel>();

        private readonly IBackToWorkSimulatorResultPageTracker _tracker;

        private readonly IBackToWorkSimulatorModel _model;

        private ICommand _endCommand;
        private ILoadingViewViewModel _loadingVm;

        private bool _hasAllocation;
        private bool _showAllocationInfoTooltip;
        private bool _showRemainingDaysInfoTooltip;

        public BackToWorkSimulatorResultViewModel(
            ISessionManager session,
            ILoginNavigationService navigationService,
            IBackToWorkSimulatorResultPageTracker tracker,
            IBackToWorkSimulatorModel model) : base(session, navigationService)
        {
            _tracker = tracker;
            _model = model;
        }

        /// <summary>
        /// Init must run before the page is shown: it resets both tooltips and sets the
        /// criteria-based properties, which raise no change notifications of their own.
        /// </summary>
        public void Init()
        {
            IsAllocationInfoTooltipVisible = false;
            IsRemainingDaysInfoTooltipVisible = false;
            UpdatePropertiesDependantOfSimulationCriteria(_model.SimulationCriteria);
            // LoadDataAction is given to the loading view, which controls when the simulation
            // runs. The view starts in the LOADING state rather than waiting for a separate
            // trigger.
            LoadingContext = new LoadingViewViewModel(Session, NavigationService, LoadDataAction, 1000, LoadingState.LOADING);
        }

        public override void OnAppearing()
        {
            // The flag is read from the model's criteria on every appearance, so returning to the
            // page logs another launch.
            _tracker.PageLaunched(_model.SimulationCriteria.IsAllocationDegressive);
            base.OnAppearing();
        }
        
        public override Task GoBack()
        {
            _tracker.GoBackClicked();
            return base.GoBack();
        }

        /// <summary>
        /// Each outcome is mapped to a loading state. Success and no-allocation both end in LOADED,
        /// because the page has content to show either way. Any other exception ends in ERROR, and
        /// the result properties keep their previous values.
        /// </summary>
        internal Func<Task<LoadingViewNextState>> LoadDataAction => async () =>
        {
            try
            {
                var simulatorResult = await _model.Simulate();
                UpdatePropertiesDependantOfSimulationResult(simulatorResult);
                // HasAllocation is set after the result properties, so the view swaps its content
                // only once the figures are ready.
                HasAllocation = true;
            }
            catch (BackToWorkSimulatorNoAllocationException)
            {
                Logger.Info("Simulator returned Error NoAllocation.");
                // HasAllocation starts as false. On a first load this assignment changes nothing,
                // so neither the tracker call nor the property notification runs.
                HasAllocation = false;
            }
            catch (Exception e)
            {
                Logger.Warn("Simulator returned Exception", e);
                _tracker.SimulationHadError();
                return new LoadingViewNextState(LoadingState.ERROR);
            }
            return new LoadingViewNextState(LoadingState.LOADED);
        };

        /// <summary>
        /// The command is created once and cached, and ExclusiveCommand is used so repeated taps do
        /// not start overlapping navigations. It goes back to the page named "CompensationPage"
        /// instead of going back one step.
        /// </summary>
        public ICommand EndCommand => _endCommand ?? (_endCommand = new ExclusiveCommand(async () =>
        {
            _tracker.EndButtonClicked();
            await NavigationService.GoBack("CompensationPage", true);
        }));

        /// <summary>
        /// A new command instance is returned on each property read. Showing the tooltip hides the
        /// other one through the setters below.
        /// </summary>
        public ICommand ShowAllocationInfoTooltipCommand => new ExclusiveCommand(() =>
        {
            IsAllocationInfoTooltipVisible = true;
        });

        public ICommand ShowRemainingDaysInfoTooltipCommand => new ExclusiveCommand(() =>
        {
            IsRemainingDaysInfoTooltipVisible = true;
        });
        
        public ILoadingViewViewModel LoadingContext
        {
            get => _loadingVm;
            set
            {
                if (_loadingVm != value)
                {
                    _loadingVm = value;
                    RaisePropertyChanged(nameof(LoadingContext));
                }
            }
        }

        public bool HasAllocation
        {
            get => _hasAllocation;
            internal set
            {
                if (_hasAllocation != value)
                {
                    _hasAllocation = value;
                    // The tracker is called only when the value actually changes. Repeated loads
                    // that give the same answer therefore report nothing.
                    _tracker.UpdateHasAllocation(value);
                    RaisePropertyChanged(nameof(HasAllocation));
                }
            }
        }
        public bool IsAllocationInfoTooltipVisible
        {
            get => _showAllocationInfoTooltip;
            set
            {
                if (_showAllocationInfoTooltip != value)
                {
                    _showAllocationInfoTooltip = value;
                    RaisePropertyChanged(nameof(IsAllocationInfoTooltipVisible));

                    // The two tooltip setters hide each other, so only one can be visible at a
                    // time. For example, if the remaining-days tooltip is visible and this one is
                    // set to true, the other setter receives false and changes its field. Its own
                    // true check then fails, so the two setters do not recurse.
                    if (_showAllocationInfoTooltip)
                    {
                        IsRemainingDaysInfoTooltipVisible = false;
                    }
                }
            }
        }

        public bool IsRemainingDaysInfoTooltipVisible
        {
            get => _showRemainingDaysInfoTooltip;
            set
            {
                if (_showRemainingDaysInfoTooltip != value)
                {
                    _showRemainingDaysInfoTooltip = value;
                    RaisePropertyChanged(nameof(IsRemainingDaysInfoTooltipVisible));

                    if (_showRemainingDaysInfoTooltip)
                    {
                        IsAllocationInfoTooltipVisible = false;
                    }
                }
            }
        }

        public double GrossIncome { get; private set; }

        public double GrossDailyIncome { get; private set; }

        public double GrossDailyAllocation { get; private set; }

        public string GrossIncomeCriterionLabel { get; private set; }

        public string AllocationEstimationTitle { get; private set; }

        public string LegalInformationLabel { get; private set; }

        public string LegalInformationAccessibleLabel { get; private set; }

        public double CrcTaxAmount { get; private set; }
        
        public double CsgTaxAmount { get; private set; }
        
        public double CrdsTaxAmount { get; private set; }
        
        public string AllocationEstimationAmountLabel { get; private set; }

        public bool IsAllocationRemainingDaysVisible { get; private set; }

        public string AllocationRemainingDaysLabel { get; private set; }

        /// <summary>
        /// These values come from the criteria the user entered, not from the simulation, so they
        /// are available before the simulation call finishes.
        /// </summary>
        private void UpdatePropertiesDependantOfSimulationCriteria(ISimulationCriteria criteria)
        {
            GrossIncome = criteria.GrossIncome;
            GrossDailyIncome = criteria.GrossDailyIncome;
            GrossDailyAllocation = criteria.GrossDailyAllocation;

            GrossIncomeCriterionLabel = string.Format(AppResources.BackToWorkSimulatorResultMonthlyProfitCriteriaLabel, criteria.RunDate);

            AllocationEstimationTitle = string.Format(AppResources.BackToWorkSimulatorResultEstimateAllocationLabel, criteria.TargetDate);
            
            LegalInformationLabel = string.Format(AppResources.BackToWorkSimulatorResultLegalNoticeLabel, criteria.RunDate);
            // The same legal text is rewritten in a form meant for accessibility, with its date
            // made readable by a screen reader, and is exposed alongside the visual label.
            LegalInformationAccessibleLabel = LegalInformationLabel.FindAndMakeDateAccessible();
        }

        private void UpdatePropertiesDependantOfSimulationResult(BackToWorkSimulatorResult result)
        {
            CrcTaxAmount = result.CrcTaxAmount;
            CsgTaxAmount = result.CsgTaxAmount;
            CrdsTaxAmount = result.CrdsTaxAmount;

            // The "C" format uses the current culture's currency format. For example, 1234.5 under
            // fr-FR becomes "1 234,50 €".
            AllocationEstimationAmountLabel = result.GrossMonthlyAllocationEstimate.ToString("C", CultureInfo.CurrentCulture);

            // The remaining-days label is shown only when the simulation is for the current month
            // and the result includes a remaining-days estimate. Otherwise the label keeps
            // whatever text it had before.
            IsAllocationRemainingDaysVisible = result.AllocationRemainingDaysEstimate.HasValue && _model.SimulationCriteria.IsSimulationForCurrentMonth;
            if (_model.SimulationCriteria.IsSimulationForCurrentMonth)
            {
                if (result.AllocationRemainingDaysEstimate.HasValue)
                {
                    IsAllocationRemainingDaysVisible = true;
                    AllocationRemainingDaysLabel = ParameterizedStringFormater.Format(AppResources.BackToWorkSimulatorResultRemainingBalanceLabel, result.AllocationRemainingDaysEstimate.Value);
                    // The label's notification is raised here because it is only updated in this
                    // branch.
                    RaisePropertyChanged(nameof(AllocationRemainingDaysLabel));
                }
                else
                {
                    IsAllocationRemainingDaysVisible = false;
                }
            }
            else
            {
                IsAllocationRemainingDaysVisible = false;
            }

            // Notifications are raised together at the end, so bindings read a complete set of
            // result values.
            RaisePropertyChanged(nameof(CrcTaxAmount));
            RaisePropertyChanged(nameof(CsgTaxAmount));
            RaisePropertyChanged(nameof(CrdsTaxAmount));
            RaisePropertyChanged(nameof(AllocationEstimationAmountLabel));
            RaisePropertyChanged(nameof(IsAllocationRemainingDaysVisible));
        }
    }
}
