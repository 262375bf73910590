/*
 * Declares the tracking hooks for the training and internship page. Each hook receives the view
 * model, which exposes an IsTraining flag.
 */
namespace prinevio.Sources.Pages.EnrichedActualization.SpecialSituations.Edition.TrainingAndInternship
{
    public interface IDacTrainingAndInternshipPageTracker
    {
        void PageLaunched( IDacTrainingAndInternshipViewModel vm);
        void GoBackClicked(IDacTrainingAndInternshipViewModel vm);
        void OnModifiedClicked(IDacTrainingAndInternshipViewModel vm);
        void OnDeleteClicked(IDacTrainingAndInternshipViewModel vm);
    }
}
