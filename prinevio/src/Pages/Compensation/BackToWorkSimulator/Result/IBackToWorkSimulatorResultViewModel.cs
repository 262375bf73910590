/*
 * View model contract for the back-to-work simulator result page. LoadingContext exposes the
 * loading, loaded or error state shown around the results. The income, daily income, daily
 * allocation and the Crc, Csg and Crds tax amounts feed the labels. Each of the two tooltips has a
 * settable visibility flag paired with a show command.
 */
using prinevio.Sources.Pages.Component.Loading;
using SeldeTo.Core.Component.Navigation;
using System.Windows.Input;

namespace prinevio.Sources.Pages.Compensation.BackToWorkSimulator.Result
{
    public interface IBackToWorkSimulatorResultViewModel : IPeViewModelBase, IPePageViewModel
    {
        ILoadingViewViewModel LoadingContext { get; }
        bool HasAllocation { get; }
        bool IsAllocationInfoTooltipVisible { get; set; }
        bool IsRemainingDaysInfoTooltipVisible { get; set; }
        ICommand ShowAllocationInfoTooltipCommand { get; }
        ICommand ShowRemainingDaysInfoTooltipCommand { get; }
        ICommand EndCommand { get; }

        /// <summary>
        /// These amounts are double, unlike the decimal income entered on the declaration page, so
        /// values passed between the two pages change numeric type.
        /// </summary>
        double GrossIncome { get; }
        double GrossDailyIncome { get; }
        double GrossDailyAllocation { get; }
        string GrossIncomeCriterionLabel { get; }
        string AllocationEstimationTitle { get; }
        string LegalInformationLabel { get; }
        string LegalInformationAccessibleLabel { get; }
        double CrcTaxAmount { get; }
        double CsgTaxAmount { get; }
        double CrdsTaxAmount { get; }
        string AllocationEstimationAmountLabel { get; }

        bool IsAllocationRemainingDaysVisible { get; }
        string AllocationRemainingDaysLabel { get; }

        void Init();
    }
}
