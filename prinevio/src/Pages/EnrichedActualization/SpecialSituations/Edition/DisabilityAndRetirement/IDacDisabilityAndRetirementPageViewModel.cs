/*
 * Declares a launch-only tracker for the disability and retirement page and the one view model
 * flag that tracker can read.
 */
namespace prinevio.Sources.Pages.EnrichedActualization.SpecialSituations.Edition.DisabilityAndRetirement
{
    public interface IDacDisabilityAndRetirementPageTracker
    {
        void PageLaunched(IDacDisabilityAndRetirementViewModel vm);
    }
    
    public interface IDacDisabilityAndRetirementViewModel
    {
        bool IsDisability { get; }
    }
}
