/*
 * Page for the text-and-period attribute list: it resolves
 * DacMyJobSearchAttributesTextPeriodViewModel from the dependency container and hands it, together
 * with the answer, the update-mode flag and the save callback, to the shared list page base class.
 */
using System;
using prinevio.Sources.Model.EnrichedActualization.AnswerDetail.MyJobSearch;
using prinevio.Sources.Model.EnrichedActualization.AnswerDetail.MyJobSearch.Attribute;
using prinevio.Sources.Pages.EnrichedActualization.MyJobSearch.AttributeList.List;
using prinevio.Sources.Pages.EnrichedActualization.MyJobSearch.Utils;
using prinevio.Sources.Services.Authenticated;
using NormeZo.CrossDevice;
using NormeZo.DI;

namespace prinevio.Sources.Pages.EnrichedActualization.MyJobSearch.AttributeList.TextPeriod
{
    public class DacMyJobSearchAttributesTextPeriodPage : DacMyJobSearchAttributesListPage
    {
        /// <summary>
        /// Each page instance resolves its view model while it is being constructed.
        /// </summary>
        public DacMyJobSearchAttributesTextPeriodPage(
            IJobSearchAnswerDetail answerDetail,
            bool isUpdateMode,
            Action<IJobSearchAnswerDetail> saveAttributesAction)
            : base(DependencyResolver.Current.Resolve<DacMyJobSearchAttributesTextPeriodViewModel>(),
                answerDetail,
                isUpdateMode,
                saveAttributesAction)
        {
        }
    }
}
