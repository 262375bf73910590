/*
 * View model contract for the legal information page: a title, flags for the entertainment-worker
 * and job-search label variants, and several text blocks, each paired with an Accessible twin,
 * plus cancel and next commands.
 */
using SeldeTo.Core.Component.Navigation;
using System.Windows.Input;

namespace prinevio.Sources.Pages.EnrichedActualization.LegalInformations
{
	public interface IDacLegalInformationsViewModel : IPeViewModelBase, IPePageViewModel
    {
        string Title { get; }
        bool IsEntertainmentWorker { get; }
        bool IsDacJobSearchLabelVisible { get; }
        string EnrichedActualizationLegalInformationsWarning { get; }
        /// <summary>
        /// Each displayed text has an Accessible counterpart; changing one without the other makes
        /// the two diverge.
        /// </summary>
        string EnrichedActualizationLegalInformationsAccessibleWarning { get; }
        string EnrichedActualizationLegalInformationsPreloadedData { get; }
        string EnrichedActualizationLegalInformationsAccessiblePreloadedData { get; }
        string EnrichedActualizationLegalInformationsEntertainmentWorkerContent { get; }
        string EnrichedActualizationLegalInformationsEntertainmentWorkerAccessibleContent { get; }
        string EnrichedActualizationLegalInformationsContent { get; }
        string EnrichedActualizationLegalInformationsAccessibleContent { get; }
        string EnrichedActualizationLegalInformationsContent2 { get; }
        string EnrichedActualizationLegalInformationsAccessibleContent2 { get; }
        ICommand CancelCommand { get; }
        ICommand GoToNextPageCommand { get; }
    }
}
