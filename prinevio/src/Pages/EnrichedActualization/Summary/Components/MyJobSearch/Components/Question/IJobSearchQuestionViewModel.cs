/*
 * Declares a summary question view model and its factory. A question holds attribute cells and
 * detail cells, and each detail holds its own attribute cells, so the summary is a tree of
 * category, question, detail and attribute. Preloaded and contested flags appear at the question,
 * detail and attribute levels. The factory pairs a question answer with its referential entry.
 */
using System.Collections.Generic;
using prinevio.Sources.Model.EnrichedActualization.AnswerDetail.MyJobSearch;
using prinevio.Sources.Model.EnrichedActualization.Data.MyJobSearchReferential;
using prinevio.Sources.Pages.EnrichedActualization.Summary.Components.MyJobSearch.Components.Attribute;
using prinevio.Sources.Pages.EnrichedActualization.Summary.Components.MyJobSearch.Components.Detail;

namespace prinevio.Sources.Pages.EnrichedActualization.Summary.Components.MyJobSearch.Components.Question
{
    public interface IJobSearchQuestionViewModel
    {
        string Title { get; }
        string AccessibleTitle { get; }
        IEnumerable<IJobSearchAttributeViewModel> AttributeCells { get; }
        IEnumerable<IJobSearchDetailViewModel> DetailCells { get; }
        bool HasAttributeCells { get; }
        bool HasDetailCells { get; }
        bool IsPreloaded { get; }
        bool IsContested { get; }
    }

    public interface IJobSearchQuestionViewModelFactory
    {
        IJobSearchQuestionViewModel Create(IJobSearchAnswerDetail question, IReferentialDetail questionReferential);
    }
}
