/*
 * Page for the period attributes of a job search answer. It resolves the period view model from
 * the dependency container and hands it to the shared attribute list page base. The answer detail,
 * update-mode flag and save callback are passed along with it.
 */
using System;
using prinevio.Sources.Model.EnrichedActualization.AnswerDetail.MyJobSearch;
using prinevio.Sources.Pages.EnrichedActualization.MyJobSearch.AttributeList.List;
using NormeZo.DI;

namespace prinevio.Sources.Pages.EnrichedActualization.MyJobSearch.AttributeList.Period
{
    public class DacMyJobSearchAttributesPeriodPage : DacMyJobSearchAttributesListPage
    {
        public DacMyJobSearchAttributesPeriodPage(IJobSearchAnswerDetail answerDetail, bool isUpdateMode, Action<IJobSearchAnswerDetail> saveAttributesAction) : base(DependencyResolver.Current.Resolve<DacMyJobSearchAttributesPeriodViewModel>(), answerDetail, isUpdateMode, saveAttributesAction)
        {
        }
    }
}
