/*
 * Text-attribute variant of the job search attribute list page. It resolves the text-specific view
 * model from the dependency container and passes it, with the answer detail, update flag and save
 * callback, to the shared list page.
 */
using System;
using prinevio.Sources.Model.EnrichedActualization.AnswerDetail.MyJobSearch;
using prinevio.Sources.Pages.EnrichedActualization.MyJobSearch.AttributeList.List;
using NormeZo.DI;

namespace prinevio.Sources.Pages.EnrichedActualization.MyJobSearch.AttributeList.Text
{
    public class DacMyJobSearchAttributesTextPage : DacMyJobSearchAttributesListPage
    {
        /// <summary>
        /// Resolving through DependencyResolver.Current means the container must already be set up
        /// when this page is constructed.
        /// </summary>
        public DacMyJobSearchAttributesTextPage(IJobSearchAnswerDetail answerDetail, bool isUpdateMode, Action<IJobSearchAnswerDetail> saveAttributesAction) :
            base(DependencyResolver.Current.Resolve<DacMyJobSearchAttributesTextViewModel>(), answerDetail, isUpdateMode, saveAttributesAction) {}
    }
}
