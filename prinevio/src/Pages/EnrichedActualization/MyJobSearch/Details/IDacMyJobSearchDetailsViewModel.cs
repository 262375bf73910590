namespace prinevio.Sources.Pages.EnrichedActualization.MyJobSearch.Details
{
    /// <summary>
    /// Page listing the details of the job-search question being answered; the trackers pass it
    /// to analytics, which read the category and question from the shared job-search context.
    /// </summary>
    public interface IDacMyJobSearchDetailsViewModel : IPeViewModelBase
    {
    }
}
