/*
 * Declares a summary detail view model and its factory. A detail has a title and accessible title,
 * attribute cells with a flag for them, and preloaded and contested flags. The factory pairs a
 * detail answer with its referential entry.
 */
using System.Collections.Generic;
using prinevio.Sources.Model.EnrichedActualization.AnswerDetail.MyJobSearch;
using prinevio.Sources.Model.EnrichedActualization.Data.MyJobSearchReferential;
using prinevio.Sources.Pages.EnrichedActualization.Summary.Components.MyJobSearch.Components.Attribute;

namespace prinevio.Sources.Pages.EnrichedActualization.Summary.Components.MyJobSearch.Components.Detail
{
    public interface IJobSearchDetailViewModel
    {
        string Title { get; }
        string AccessibleTitle { get; }
        IEnumerable<IJobSearchAttributeViewModel> AttributeCells { get; }
        bool HasAttributeCells { get; }
        bool IsPreloaded { get; }
        bool IsContested { get; }
    }

    public interface IJobSearchDetailViewModelFactory
    {
        IJobSearchDetailViewModel Create(IJobSearchAnswerDetail detail, IReferentialDetail detailReferential);
    }
}
