/*
 * Builds the cell view models of the agency list: agency rows that all share one select command,
 * plus title cells and separator cells.
 */
using System.Collections.Generic;
using System.Windows.Input;
using prinevio.Sources.Model.Agency.Data;

namespace prinevio.Sources.Pages.Agency.AgencyList.Components.ViewCells
{
    public interface IAgencyListCellViewModelFactory
    {
        IEnumerable<IAgencyCellViewModel> CreateAgencyList(IEnumerable<AgencyData> agencies, ICommand selectCommand);

        IAgencyListCellViewModel CreateTitle(string title);

        IAgencyListCellViewModel CreateSeparator();
    }
}
