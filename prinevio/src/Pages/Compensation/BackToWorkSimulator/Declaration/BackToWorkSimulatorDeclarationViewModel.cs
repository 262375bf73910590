/*
 * Drives the declaration step of the back-to-work simulator, where the user enters a gross monthly
 * income and, when allowed, picks the month to simulate. Init must run before the bindings are
 * read. It starts a new simulation from the compensation data, and the returned configuration
 * decides whether a month list is built and which month is preselected. Setters raise change
 * notifications for the labels and flags derived from them. The start command passes the income
 * and month criteria to the same simulator model, then navigates to the result page.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Input;
using prinevio.Sources.Model.BackToWorkSimulator;
using prinevio.Sources.Model.Compensation;
using prinevio.Sources.Model.Session;
using prinevio.Sources.Res;
using prinevio.Sources.Services.Authenticated;
using NormeZo.Time.NodaTime;
using NormeZo.Utils.Commands;
using NormeZo.Utils.Extensions.Strings;

namespace prinevio.Sources.Pages.Compensation.BackToWorkSimulator.Declaration
{
    public class BackToWorkSimulatorDeclarationViewModel : PeViewModelBase, IBackToWorkSimulatorDeclarationViewModel
    {
        /// <summary>
        /// Caps the candidate months at the current one plus the next six, before the max-date
        /// filter removes any.
        /// </summary>
        private const int MAX_SELECTABLE_MONTHS = 7;

        private readonly ICompensation _compensationModel;
        private readonly IBackToWorkSimulatorModel _simulator;
        private readonly IBackToWorkSimulatorDeclarationPageTracker _tracker;

        private string _incomeFieldLabelFormat;
        private SelectableMonthItem _simulationMonth;
        private decimal? _grossMonthlyIncome;
        private ICommand _clearIncomeFieldCommand;
        private ICommand _simulateCommand;

        public BackToWorkSimulatorDeclarationViewModel(
            ISessionManager session,
            ILoginNavigationService navigationService,
            ICompensation compensationModel,
            IBackToWorkSimulatorModel simulator,
            IBackToWorkSimulatorDeclarationPageTracker tracker)
            : base(session, navigationService)
        {
            _tracker = tracker;
            _simulator = simulator;
            _compensationModel = compensationModel;
        }

        public void Init(bool isSmallScreen)
        {
            // Read once, so the month list and the fallback month come from the same instant.
            var today = CurrentClock.Now;

            UpdateTextsToFitWidth(isSmallScreen);

            var simulatorConfig = _simulator.InitializeNewSimulation(_compensationModel.Data);

            CanSelectSimulationMonth = simulatorConfig.EnableMonthSelection;

            if (CanSelectSimulationMonth)
            {
                AvailableMonths = BuildSelectableMonths(today, simulatorConfig.MonthSelectionMaxDate);
                // The first entry is always the current month, because BuildSelectableMonths keeps
                // it whatever the max date is.
                SimulationMonth = AvailableMonths.First();
                MonthSelectionInformationMessage = string.Format(
                    AppResources.BackToWorkSimulatorDegressiveDateLabel,
                    simulatorConfig.ReducedAllocationStartDate);
            }
            else
            {
                // Without month selection the label still needs a month; today's date is used as
                // is, not moved to the first of the month.
                SimulationMonth = new SelectableMonthItem(today);
            }

            // Resets the income for a fresh simulation. If the income is already null, the setter
            // raises no notifications.
            GrossMonthlyIncome = null;
        }

        public override Task GoBack()
        {
            _tracker.GoBackClicked();

            return base.GoBack();
        }

        public override void OnAppearing()
        {
            base.OnAppearing();

            _tracker.PageLaunched(this);
        }

        public void UpdateTextsToFitWidth(bool isSmallScreen)
        {
            var incomeLabel = AppResources.BackToWorkSimulatorDeclarationSalaryLabel;

            // Any "MMMM " in the resource text becomes "MMM ", so IncomeFieldLabel formats the
            // month with the shorter pattern.
            _incomeFieldLabelFormat = isSmallScreen ? incomeLabel.Replace("MMMM ", "MMM ") : incomeLabel;

            RaisePropertyChanged(nameof(IncomeFieldLabel));
        }

        public bool CanSelectSimulationMonth { get; private set; }

        public IList<SelectableMonthItem> AvailableMonths { get; private set; }

        public string MonthSelectionInformationMessage { get; private set; }

        public SelectableMonthItem SimulationMonth
        {
            get => _simulationMonth;
            // Routed through UpdateSelectedMonth, so Init and the picker's two-way binding share
            // the same change check and notifications.
            set => UpdateSelectedMonth(value);
        }

        public decimal? GrossMonthlyIncome
        {
            get => _grossMonthlyIncome;
            set
            {
                if (_grossMonthlyIncome != value)
                {
                    UpdateIncome(value);
                }
            }
        }

        /// <summary>
        /// Needs Init to have run, because the format comes from UpdateTextsToFitWidth and the
        /// month from Init.
        /// </summary>
        public string IncomeFieldLabel => string.Format(_incomeFieldLabelFormat, SimulationMonth.Value);

        public string ClearIncomeFieldIcon => GrossMonthlyIncome == null ? string.Empty : "icon_cross_bg_grey";

        public ICommand ClearIncomeFieldCommand => _clearIncomeFieldCommand ?? (_clearIncomeFieldCommand =
            new ExclusiveCommand(() => { GrossMonthlyIncome = null; }));

        public bool CanStartSimulation => GrossMonthlyIncome != null;

        /// <summary>
        /// The null check mirrors CanStartSimulation, so running the command without an income does
        /// nothing.
        /// </summary>
        public ICommand StartSimulationCommand => _simulateCommand ?? (_simulateCommand = new ExclusiveCommand(async () =>
            {
                if (GrossMonthlyIncome != null)
                {
                    _simulator.SetGrossMonthlyIncomeCriterion((double)GrossMonthlyIncome);

                    if (CanSelectSimulationMonth)
                    {
                        // The month is sent only when selection was enabled for this simulation.
                        _simulator.SetSelectedMonthCriterion(SimulationMonth.Value);
                    }

                    _tracker.SimulateButtonClicked();

                    await NavigationService.NavigateTo("BackToWorkSimulatorResultPage", true);
                }
            }));

        /// <summary>
        /// Example: with today in month M and a max date on the 20th of M+3, the candidates are the
        /// firsts of M through M+6. M is kept unconditionally, and M+1 to M+3 fall before the max
        /// date, which gives four items.
        /// </summary>
        private IList<SelectableMonthItem> BuildSelectableMonths(DateTime currentDate, DateTime compensationExpirationDate)
        {
            var currentMonth = new DateTime(currentDate.Year, currentDate.Month, 1);

            return Enumerable.Range(0, MAX_SELECTABLE_MONTHS)
                .Select(i => new SelectableMonthItem(currentMonth.AddMonths(i)))
                .Where(item => item.Value == currentMonth || item.Value < compensationExpirationDate)
                .ToList();
        }

        private void UpdateIncome(decimal? value)
        {
            // Each of the three notified properties is derived from the income, so they all have
            // to refresh together.
            _grossMonthlyIncome = value;
            RaisePropertyChanged(nameof(GrossMonthlyIncome));
            RaisePropertyChanged(nameof(ClearIncomeFieldIcon));
            RaisePropertyChanged(nameof(CanStartSimulation));
        }

        private void UpdateSelectedMonth(SelectableMonthItem selected)
        {
            // The comparison uses the struct's == operator, which compares only Value.
            if (selected != _simulationMonth)
            {
                _simulationMonth = selected;
                RaisePropertyChanged(nameof(SimulationMonth));
                RaisePropertyChanged(nameof(IncomeFieldLabel));
            }
        }
    }

    /// <summary>
    /// Immutable month wrapper used as a picker item. Its ToString supplies the displayed text, and
    /// equality and hashing both depend only on Value, so they stay consistent.
    /// </summary>
    public readonly struct SelectableMonthItem
    {
        private const string MONTH_READABLE_FORMAT = "MMMM yyyy";

        public SelectableMonthItem(DateTime month)
        {
            Value = month;
        }

        public DateTime Value { get; }

        public override string ToString() => Value.ToString(MONTH_READABLE_FORMAT).CapitalizeFirst();

        public override bool Equals(object o) => o is SelectableMonthItem && this == (SelectableMonthItem)o;

        public override int GetHashCode() => Value.GetHashCode() * 397;

        public static bool operator ==(SelectableMonthItem monthA, SelectableMonthItem monthB) =>
            monthA.Value == monthB.Value;

        public static bool operator !=(SelectableMonthItem monthA, SelectableMonthItem monthB) =>
            monthA.Value != monthB.Value;
    }
}
