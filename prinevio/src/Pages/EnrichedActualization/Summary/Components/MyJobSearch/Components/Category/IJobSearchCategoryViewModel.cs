/*
 * Declares a summary category view model, holding a title and question cells with a HasCells flag.
 * Its factory pairs a category answer detail with its referential entry.
 */
using System.Collections.Generic;
using prinevio.Sources.Model.EnrichedActualization.AnswerDetail.MyJobSearch;
using prinevio.Sources.Model.EnrichedActualization.Data.MyJobSearchReferential;
using prinevio.Sources.Pages.EnrichedActualization.Summary.Components.MyJobSearch.Components.Question;

namespace prinevio.Sources.Pages.EnrichedActualization.Summary.Components.MyJobSearch.Components.Category
{
    public interface IJobSearchCategoryViewModel
    {
        string Title { get; }
        IEnumerable<IJobSearchQuestionViewModel> QuestionCells { get; }
        bool HasCells { get; }
    }

    public interface IJobSearchCategoryViewModelFactory
    {
        IJobSearchCategoryViewModel Create(IJobSearchAnswerDetail category, IReferentialDetail categoryReferential);
    }
}
