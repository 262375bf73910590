namespace prinevio.Sources.Pages.Home.ConnectionBar
{
    /// <summary>
    /// The home connection banner as the home tracker and its analytics see it.
    /// </summary>
    public interface IConnectionBarViewModel
    {
    }
}
