/*
 * View model contract for the activities step: the declaration and its MyActivities statement, a
 * read-only Answer, the ExpiryDate and title, and PeriodCells as an observable list of period
 * cells. The totals indicators come with their own visibility flag, help and continue are
 * commands, and Init takes no arguments.
 */
using prinevio.Sources.Model.EnrichedActualization.Data;
using prinevio.Sources.Model.EnrichedActualization.Declaration;
using prinevio.Sources.Model.EnrichedActualization.Statements.MyActivities;
using prinevio.Sources.Model.StatusUpdate.Declaration;
using prinevio.Sources.Pages.EnrichedActualization.MyActivities.Components.Period;
using SeldeTo.Core.Component.Navigation;
using System;
using System.Windows.Input;
using NormeZo.Utils.Collections;

namespace prinevio.Sources.Pages.EnrichedActualization.MyActivities
{
    public interface IDacMyActivitiesViewModel : IPeViewModelBase, IPePageViewModel
    {
        DateTime ExpiryDate { get; }

        IEnrichedActualizationDeclaration Declaration { get; }

        IMyActivitiesStatement Question { get; }

        AnswerState Answer { get; }

        string PageTitle { get; }

        IObservableList<IPeriodViewModel> PeriodCells { get; }

        bool IsTotalsIndicatorsViewVisible { get; }

        MyActivitiesIndicators TotalsIndicators { get; }

        ICommand HelpCommand { get; }

        ICommand ContinueCommand { get; }

        void Init();
    }
}
