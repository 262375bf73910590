namespace prinevio.Sources.Pages.EnrichedActualization.SpecialSituations.Edition.MaternityLeave
{
    /// <summary>
    /// Maternity leave page, as the tracker sees it when the page launches.
    /// </summary>
    public interface IDacMaternityLeavePageViewModel
    {
    }
}
