/*
 * One agency row in the list, with its data, a select command and a flag marking the final row.
 */
using System.Windows.Input;
using prinevio.Sources.Model.Agency.Data;

namespace prinevio.Sources.Pages.Agency.AgencyList.Components.ViewCells
{
    public interface IAgencyCellViewModel : IAgencyListCellViewModel
    {
        AgencyData Agency { get; }

        ICommand SelectCommand { get; }

        bool IsLastItem { get; }
    }
}
