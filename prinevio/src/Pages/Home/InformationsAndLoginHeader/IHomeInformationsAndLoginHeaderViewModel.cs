namespace prinevio.Sources.Pages.Home.InformationsAndLoginHeader
{
    /// <summary>
    /// The home header (log in, informations) as the home tracker and its analytics see it.
    /// </summary>
    public interface IHomeInformationsAndLoginHeaderViewModel
    {
    }
}
