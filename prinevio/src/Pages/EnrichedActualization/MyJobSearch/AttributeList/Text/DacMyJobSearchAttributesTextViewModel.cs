/*
 * Specializes the generic attribute list view model for text referential attributes and text
 * answer attributes. All behaviour comes from the base class. The constructor passes every
 * dependency through unchanged and in the same order.
 */
using prinevio.Sources.Model.EnrichedActualization.AnswerDetail.MyJobSearch.Attribute;
using prinevio.Sources.Model.EnrichedActualization.Data.MyJobSearchReferential.Attribute;
using prinevio.Sources.Model.EnrichedActualization.JobSearch;
using prinevio.Sources.Model.Session;
using prinevio.Sources.Pages.Component.PopupPages;
using prinevio.Sources.Pages.EnrichedActualization.MyJobSearch.AttributeList.List;
using prinevio.Sources.Services.Authenticated;
using prinevio.Sources.Services.EnrichedActualization.Popups;


namespace prinevio.Sources.Pages.EnrichedActualization.MyJobSearch.AttributeList.Text
{
    /// <summary>
    /// The two type arguments fix which referential attribute kind the list shows and which answer
    /// attribute kind it produces.
    /// </summary>
    public class DacMyJobSearchAttributesTextViewModel : DacMyJobSearchAttributesListViewModel<ITextReferentialAttribute, ITextAnswerDetailAttribute>
    {
        /// <summary>
        /// The text page obtains this class from the dependency container, so each parameter here
        /// must be resolvable there.
        /// </summary>
        public DacMyJobSearchAttributesTextViewModel(ISessionManager session, ILoginNavigationService navigationService, IJobSearchContext jobSearchContext,
            IEnrichedActualizationPopupService popupService, IPopupPageManager popupPageManager, IAttributeCellViewModelFactory cellViewModelFactory,
            IDacMyJobSearchAttributesPageTracker tracker) : base(session, navigationService,
            jobSearchContext, popupService, popupPageManager, cellViewModelFactory, tracker) {}
    }
}
