/*
 * Map view model that lists agencies, with a flag for whether they were searched near a position,
 * a navigate command and agency selection.
 */
using System.Collections.Generic;
using System.Windows.Input;
using prinevio.Sources.Model.Agency.Data;

namespace prinevio.Sources.Pages.Agency.AgencyMap
{
    public interface IAgencyMapViewModel : IPeViewModelBase
    {
        ICommand NavigateToAgencyCommand { get; }

        IEnumerable<AgencyData> Agencies { get; }

        bool IsAgenciesSearchNearPosition { get; }

        void Init(AgencyPagesInitParams initParams);

        void SelectAgency();
    }
}
