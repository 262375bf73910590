/*
 * Page for the double-text attribute list: it passes the shared list page base a view model taken
 * from the dependency resolver, along with the answer detail, the update-mode flag and the save
 * callback.
 */
using NormeZo.DI;
using prinevio.Sources.Model.EnrichedActualization.AnswerDetail.MyJobSearch;
using prinevio.Sources.Pages.EnrichedActualization.MyJobSearch.AttributeList.List;
using System;

namespace prinevio.Sources.Pages.EnrichedActualization.MyJobSearch.AttributeList.DoubleText
{
    public class DacMyJobSearchAttributesDoubleTextPage : DacMyJobSearchAttributesListPage
    {
        public DacMyJobSearchAttributesDoubleTextPage(IJobSearchAnswerDetail answerDetail,
                                                      bool isUpdateMode,
                                                      Action<IJobSearchAnswerDetail> saveAttributesAction)
            : base(DependencyResolver.Current.Resolve<DacMyJobSearchAttributesDoubleTextViewModel>(),
                   answerDetail,
                   isUpdateMode,
                   saveAttributesAction) { }
    }
}
