/*
 * Agency list view model, started with page parameters and an initial place name.
 */
namespace prinevio.Sources.Pages.Agency.AgencyList
{
    public interface IAgencyListViewModel : IPeViewModelBase
    {
        void Init(AgencyPagesInitParams initParams, string initialPlaceName);
    }
}
