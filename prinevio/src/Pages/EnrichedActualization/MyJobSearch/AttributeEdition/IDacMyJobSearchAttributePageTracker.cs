/*
 * Tracking hooks for editing one job-search attribute, each given the view model: launch, cancel,
 * validate, delete and back. The parameter is the non-generic view model interface, so one tracker
 * serves every attribute answer type.
 */
using prinevio.Sources.Model.EnrichedActualization.AnswerDetail.MyJobSearch.Attribute;
using prinevio.Sources.Pages.Utils;
using NormeZo.DI.Autofac;
using NormeZo.Forms.Extras.Navigations;
using NormeZo.LoggerFacade;
using NormeZo.Utils.Collections;
using SeldeTo.Analytics;
using SeldeTo.Core.Component.Navigation;

namespace prinevio.Sources.Pages.EnrichedActualization.MyJobSearch.AttributeEdition
{
    public interface IDacMyJobSearchAttributePageTracker
    {
        void PageLaunched(IDacMyJobSearchAttributeViewModel vm);
        void CancelClicked(IDacMyJobSearchAttributeViewModel vm);
        void ValidateClicked(IDacMyJobSearchAttributeViewModel vm);
        void DeleteClicked(IDacMyJobSearchAttributeViewModel vm);
        void GoBackClicked(IDacMyJobSearchAttributeViewModel vm);
    }
}
