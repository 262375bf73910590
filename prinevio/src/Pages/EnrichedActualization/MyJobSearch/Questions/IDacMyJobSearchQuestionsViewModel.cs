namespace prinevio.Sources.Pages.EnrichedActualization.MyJobSearch.Questions
{
    /// <summary>
    /// Page listing the questions of the job-search category being answered; the trackers pass it
    /// to analytics, which read the category and question from the shared job-search context.
    /// </summary>
    public interface IDacMyJobSearchQuestionsViewModel : IPeViewModelBase
    {
    }
}
