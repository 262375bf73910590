/*
 * Builds a category view model by pairing each answered question in a category with its
 * referential entry, which is matched by key. The question factory creates the question view
 * models. The category's code selects the icon and color, and the referential supplies the title.
 */
using prinevio.Sources.Model.EnrichedActualization.AnswerDetail.MyJobSearch;
using prinevio.Sources.Model.EnrichedActualization.Data.MyJobSearchReferential;
using prinevio.Sources.Pages.EnrichedActualization.Summary.Components.MyJobSearch.Components.Question;
using System.Collections.Generic;

namespace prinevio.Sources.Pages.EnrichedActualization.Summary.Components.MyJobSearch.Components.Category
{
    public class JobSearchCategoryViewModelFactory : IJobSearchCategoryViewModelFactory
    {
        private readonly IJobSearchQuestionViewModelFactory _questionViewModelFactory;

        public JobSearchCategoryViewModelFactory(IJobSearchQuestionViewModelFactory questionViewModelFactory)
        {
            _questionViewModelFactory = questionViewModelFactory;
        }

        /// <summary>
        /// The title comes from the referential, while the code passed on comes from the answer.
        /// </summary>
        public IJobSearchCategoryViewModel Create(IJobSearchAnswerDetail category, IReferentialDetail categoryReferential)
        {
            return new JobSearchCategoryViewModel(
                 categoryReferential.Title,
                 GetQuestionViewModels(category, categoryReferential),
                 category.Code
            );
        }

        private IEnumerable<IJobSearchQuestionViewModel> GetQuestionViewModels(IJobSearchAnswerDetail category, IReferentialDetail categoryReferential)
        {
            List<IJobSearchQuestionViewModel> questionViewModels = new List<IJobSearchQuestionViewModel>();

            // When the answer has no details, the result is an empty list and the category's
            // HasCells ends up false.
            if (category.Details != null)
            {
                foreach (var questionAnswerDetail in category.Details)
                {
                    // Answers whose key has no referential entry are skipped without error.
                    // Question order follows the enumeration order of category.Details.
                    if (categoryReferential.Details.TryGetValue(questionAnswerDetail.Key, out var questionReferential))
                    {
                        questionViewModels.Add(_questionViewModelFactory.Create(questionAnswerDetail.Value, questionReferential));
                    }
                }
            }

            // The list is fully built, so HasCells and later enumerations do not call the question
            // factory again.
            return questionViewModels;
        }
    }
}
