/*
 * Holds read-only display data for one job-search category on the summary. Icon and color are
 * looked up from the category code through MyJobSearchUtils, and the title and question rows come
 * from the factory. Every value is set once in the constructor.
 */
using prinevio.Sources.Model.EnrichedActualization.AnswerDetail.MyJobSearch;
using prinevio.Sources.Model.EnrichedActualization.Data.MyJobSearchReferential;
using prinevio.Sources.Pages.EnrichedActualization.MyJobSearch.Utils;
using prinevio.Sources.Pages.EnrichedActualization.Summary.Components.MyJobSearch.Components.Question;
using System.Collections.Generic;
using System.Linq;

namespace prinevio.Sources.Pages.EnrichedActualization.Summary.Components.MyJobSearch.Components.Category
{
    public class JobSearchCategoryViewModel : IJobSearchCategoryViewModel
    {
        public string Icon { get; }
        public string Color { get; }
        public string Title { get; }
        public IEnumerable<IJobSearchQuestionViewModel> QuestionCells { get; }
        public bool HasCells { get; }

        public JobSearchCategoryViewModel(string title, IEnumerable<IJobSearchQuestionViewModel> questionCells, string categoryCode)
        {
            Icon = MyJobSearchUtils.GetIconCategory(categoryCode);
            Color = MyJobSearchUtils.GetColorCategory(categoryCode);
            Title = title;
            QuestionCells = questionCells;
            // HasCells is computed only once, here. Because QuestionCells is stored as given, a
            // lazy sequence would be enumerated now and again by consumers, and later changes to a
            // mutable collection would not update HasCells.
            HasCells = QuestionCells.Any();
        }
    }
}
