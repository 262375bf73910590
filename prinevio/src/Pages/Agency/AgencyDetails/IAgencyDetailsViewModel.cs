/*
 * Agency details view model; Init supplies the agency to show and the page parameters shared with
 * the other agency pages.
 */
using prinevio.Sources.Model.Agency.Data;

namespace prinevio.Sources.Pages.Agency.AgencyDetails
{
    public interface IAgencyDetailsViewModel : IPeViewModelBase
    {
        AgencyData Agency { get; }

        void Init(AgencyData agency, AgencyPagesInitParams initParams);
    }
}
