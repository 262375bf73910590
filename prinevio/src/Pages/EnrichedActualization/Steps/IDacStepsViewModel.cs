/*
 * Declares the steps page view model: expiry date, whether the job search step shows, and start
 * and edit commands per step. Maintain registration has only a start command.
 */
using System;
using System.Windows.Input;
using SeldeTo.Core.Component.Navigation;

namespace prinevio.Sources.Pages.EnrichedActualization.Steps
{
    public interface IDacStepsViewModel : IPeViewModelBase
    {
        DateTime ExpiryDate { get; }
        bool IsJobSearchStepVisible { get; }

        ICommand StartMyActivitiesCommand { get; }
        ICommand EditMyActivitiesCommand { get; }
        ICommand StartMyJobSearchCommand { get; }
        ICommand EditMyJobSearchCommand { get; }
        ICommand StartSpecialSituationsCommand { get; }
        ICommand EditSpecialSituationsCommand { get; }
        ICommand StartMaintainRegistrationCommand { get; }
    }
}
