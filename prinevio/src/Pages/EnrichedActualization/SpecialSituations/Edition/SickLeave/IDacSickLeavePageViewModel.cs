/*
 * Declares the sick leave view model, which exposes only whether the user is female.
 */
namespace prinevio.Sources.Pages.EnrichedActualization.SpecialSituations.Edition.SickLeave
{
    public interface IDacSickLeavePageViewModel
    {
        bool IsUserFemale { get; }
    }
}
