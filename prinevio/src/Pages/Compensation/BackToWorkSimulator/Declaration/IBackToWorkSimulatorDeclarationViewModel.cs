/*
 * View model contract for the back-to-work simulator declaration form: when
 * CanSelectSimulationMonth allows it, the user picks SimulationMonth from AvailableMonths, then
 * enters GrossMonthlyIncome, and StartSimulationCommand is paired with the CanStartSimulation
 * flag. Init takes the small-screen flag up front, and UpdateTextsToFitWidth lets the texts be
 * rebuilt later for another screen size.
 */
using System.Collections.Generic;
using System.Windows.Input;
using SeldeTo.Core.Component.Navigation;

namespace prinevio.Sources.Pages.Compensation.BackToWorkSimulator.Declaration
{
    public interface IBackToWorkSimulatorDeclarationViewModel : IPeViewModelBase, IPePageViewModel
    {
        bool CanSelectSimulationMonth { get; }
        SelectableMonthItem SimulationMonth { get; set; }
        IList<SelectableMonthItem> AvailableMonths { get; }
        string MonthSelectionInformationMessage { get; }
        /// <summary>
        /// Nullable, so an empty field can be told apart from an entered zero.
        /// </summary>
        decimal? GrossMonthlyIncome { get; set; }
        string IncomeFieldLabel { get; }
        string ClearIncomeFieldIcon { get; }
        ICommand ClearIncomeFieldCommand { get; }
        bool CanStartSimulation { get; }
        ICommand StartSimulationCommand { get; }
        void Init(bool forSmallScreens);
        void UpdateTextsToFitWidth(bool isSmallScreen);
    }
}
