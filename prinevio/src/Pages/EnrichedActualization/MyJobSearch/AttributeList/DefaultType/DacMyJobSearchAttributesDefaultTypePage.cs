/*
 * A page that reuses the attribute list page unchanged, passing the base a view model resolved
 * from the dependency resolver together with the answer detail, update-mode flag and save
 * callback.
 */
using System;
using prinevio.Sources.Model.EnrichedActualization.AnswerDetail.MyJobSearch;
using prinevio.Sources.Pages.EnrichedActualization.MyJobSearch.AttributeList.List;
using NormeZo.DI;

namespace prinevio.Sources.Pages.EnrichedActualization.MyJobSearch.AttributeList.DefaultType
{
    public class DacMyJobSearchAttributesDefaultTypePage : DacMyJobSearchAttributesListPage
    {
        /// <summary>
        /// The view model is resolved from DependencyResolver.Current on each construction, so the
        /// resolver must be set up before this page is created.
        /// </summary>
        public DacMyJobSearchAttributesDefaultTypePage(IJobSearchAnswerDetail answerDetail, bool isUpdateMode, Action<IJobSearchAnswerDetail> saveAttributesAction) : base(
            DependencyResolver.Current.Resolve<DacMyJobSearchAttributesDefaultTypeViewModel>(),
            answerDetail,
            isUpdateMode,
            saveAttributesAction)
        {
        }
    }
}
