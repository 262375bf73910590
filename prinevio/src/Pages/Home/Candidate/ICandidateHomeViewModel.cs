namespace prinevio.Sources.Pages.Home.Candidate
{
    /// <summary>
    /// The candidate home card as the home tracker and its analytics see it.
    /// </summary>
    public interface ICandidateHomeViewModel
    {
    }
}
