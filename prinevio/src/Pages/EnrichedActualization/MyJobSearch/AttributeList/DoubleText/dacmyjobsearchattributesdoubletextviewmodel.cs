/*
 * Specialises the generic attribute list view model for double-text attributes by fixing its
 * referential and answer types to the double-text interfaces. It adds no behaviour of its own:
 * list building, saving, deleting and navigation all come from the base class, and the constructor
 * passes every injected service straight to it.
 */
using prinevio.Sources.Model.EnrichedActualization.AnswerDetail.MyJobSearch.Attribute;
using prinevio.Sources.Model.EnrichedActualization.Data.MyJobSearchReferential.Attribute;
using prinevio.Sources.Model.EnrichedActualization.JobSearch;
using prinevio.Sources.Model.Session;
using prinevio.Sources.Pages.Component.PopupPages;
using prinevio.Sources.Pages.EnrichedActualization.MyJobSearch.AttributeList.List;
using prinevio.Sources.Services.Authenticated;
using prinevio.Sources.Services.EnrichedActualization.Popups;

namespace prinevio.Sources.Pages.EnrichedActualization.MyJobSearch.AttributeList.DoubleText
{
    /// <summary>
    /// The edit command therefore receives IDoubleTextAnswerDetailAttribute values, and the edition
    /// page is configured with that type.
    /// </summary>
    public class DacMyJobSearchAttributesDoubleTextViewModel
        : DacMyJobSearchAttributesListViewModel<IDoubleTextReferentialAttribute, IDoubleTextAnswerDetailAttribute>
    {
        public DacMyJobSearchAttributesDoubleTextViewModel(ISessionManager session,
                                                           ILoginNavigationService navigationService,
                                                           IJobSearchContext jobSearchContext,
                                                           IEnrichedActualizationPopupService popupService,
                                                           IPopupPageManager popupPageManager,
                                                           IAttributeCellViewModelFactory cellViewModelFactory,
                                                           IDacMyJobSearchAttributesPageTracker tracker)
            : base(session, navigationService, jobSearchContext, popupService, popupPageManager, cellViewModelFactory, tracker) { }
    }
}
