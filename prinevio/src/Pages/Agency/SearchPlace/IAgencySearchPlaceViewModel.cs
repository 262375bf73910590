/*
 * Place search view model, started with the shared agency page parameters.
 */
namespace prinevio.Sources.Pages.Agency.SearchPlace
{
    public interface IAgencySearchPlaceViewModel : IPeViewModelBase
    {
        void Init(AgencyPagesInitParams initParams);
    }
}
