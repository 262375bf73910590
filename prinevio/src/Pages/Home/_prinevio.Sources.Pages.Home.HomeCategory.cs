/*
 * The two kinds of home page that IHomeViewModel.HomeCategory can report.
 */
namespace prinevio.Sources.Pages.Home
{
    public enum HomeCategory
    {
        Regular,
        Candidate,
    }
}
