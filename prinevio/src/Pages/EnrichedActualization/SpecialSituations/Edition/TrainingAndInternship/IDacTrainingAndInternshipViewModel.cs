/*
 * Declares the single flag the training and internship tracker can read.
 */
namespace prinevio.Sources.Pages.EnrichedActualization.SpecialSituations.Edition.TrainingAndInternship
{
    public interface IDacTrainingAndInternshipViewModel
    {
        bool IsTraining { get; }
    }  
}
