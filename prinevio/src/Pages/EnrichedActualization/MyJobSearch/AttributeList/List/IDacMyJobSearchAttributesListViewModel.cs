/*
 * Declares the view model for the job search attribute list. It extends the shared attributes view
 * model and adds a single way to initialize it.
 */
using System;
using prinevio.Sources.Model.EnrichedActualization.AnswerDetail.MyJobSearch;

namespace prinevio.Sources.Pages.EnrichedActualization.MyJobSearch.AttributeList.List
{
    public interface IDacMyJobSearchAttributesListViewModel : IDacMyJobSearchAttributesViewModel
    {
        /// <summary>
        /// Takes the answer detail to show, whether the page is in update mode, and a callback that
        /// receives an answer detail.
        /// </summary>
        void Init(IJobSearchAnswerDetail answerDetail, bool isUpdateMode, Action<IJobSearchAnswerDetail> saveAttributesAction);
    }
}
