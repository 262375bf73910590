/*
 * Describes a category cell: the referential entry it shows, plus a method that rewrites its
 * completed-question count text from a number.
 */
using prinevio.Sources.Model.EnrichedActualization.Data.MyJobSearchReferential;

namespace prinevio.Sources.Pages.EnrichedActualization.MyJobSearch.Categories.Components
{
    public interface ICategoryViewModel
    {
        IReferentialDetail Category { get; }

        void UpdateTextNbCompletedQuestions(int nbCompletedQuestions);
    }
}
