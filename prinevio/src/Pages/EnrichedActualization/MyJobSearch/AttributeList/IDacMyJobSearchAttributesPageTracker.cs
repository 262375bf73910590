/*
 * Tracking hooks for the job-search attribute list page, all taking its view model: launch, then
 * the cancel, validate, close, update, add and delete taps, plus contest and cancel-contestation
 * taps. The view model is passed as the interface, which exposes only the appear, disappear and
 * back-button members.
 */
using prinevio.Sources.Model.EnrichedActualization.AnswerDetail.MyJobSearch.Attribute;
using prinevio.Sources.Pages.EnrichedActualization.MyJobSearch.AttributeList.List;
using prinevio.Sources.Pages.Utils;
using NormeZo.LoggerFacade;
using SeldeTo.Analytics;
using SeldeTo.Core.Component.Navigation;
using NormeZo.DI.Autofac;
using NormeZo.Forms.Extras.Navigations;
using NormeZo.Utils.Collections;
using Xamarin.Forms;

namespace prinevio.Sources.Pages.EnrichedActualization.MyJobSearch.AttributeList
{
    public interface IDacMyJobSearchAttributesPageTracker
    {
        void PageLaunched(IDacMyJobSearchAttributesViewModel vm);
        void CancelClicked(IDacMyJobSearchAttributesViewModel vm);
        void ValidateClicked(IDacMyJobSearchAttributesViewModel vm);
        void CloseClicked(IDacMyJobSearchAttributesViewModel vm);
        void UpdateClicked(IDacMyJobSearchAttributesViewModel vm);
        void AddClicked(IDacMyJobSearchAttributesViewModel vm);
        void DeleteClicked(IDacMyJobSearchAttributesViewModel vm);
        void ContestClicked(IDacMyJobSearchAttributesViewModel vm);
        void CancelContestationClicked(IDacMyJobSearchAttributesViewModel vm);
    }
}
