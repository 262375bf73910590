/*
 * Closes the generic attribute list view model over the plain referential and answer attribute
 * interfaces and adds no behaviour of its own. Every dependency goes straight to the base
 * constructor.
 */
using prinevio.Sources.Model.EnrichedActualization.AnswerDetail.MyJobSearch.Attribute;
using prinevio.Sources.Model.EnrichedActualization.Data.MyJobSearchReferential.Attribute;
using prinevio.Sources.Model.EnrichedActualization.JobSearch;
using prinevio.Sources.Model.Session;
using prinevio.Sources.Pages.EnrichedActualization.MyJobSearch.AttributeList.List;
using prinevio.Sources.Services.Authenticated;
using prinevio.Sources.Services.EnrichedActualization.Popups;

namespace prinevio.Sources.Pages.EnrichedActualization.MyJobSearch.AttributeList.DefaultType
{
    public class DacMyJobSearchAttributesDefaultTypeViewModel : DacMyJobSearchAttributesListViewModel<IReferentialAttribute, IAnswerDetailAttribute>
    {
        /// <summary>
        /// The arguments are forwarded in the same order the base constructor declares them, so any
        /// change to the base signature must be mirrored here.
        /// </summary>
        public DacMyJobSearchAttributesDefaultTypeViewModel(ISessionManager session, ILoginNavigationService navigationService, IJobSearchContext jobSearchContext, IEnrichedActualizationPopupService popupService, Pages.Component.PopupPages.IPopupPageManager popupPageManager, IAttributeCellViewModelFactory cellViewModelFactory, IDacMyJobSearchAttributesPageTracker tracker) : base(session, navigationService, jobSearchContext, popupService, popupPageManager, cellViewModelFactory, tracker)
        {
        }
    }
}
