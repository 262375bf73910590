/*
 * Holds one agency record, the command to run when it is selected, and a flag marking the final
 * row, behind both cell interfaces.
 */
using System.Windows.Input;
using prinevio.Sources.Model.Agency.Data;

namespace prinevio.Sources.Pages.Agency.AgencyList.Components.ViewCells.Agency
{
    public class AgencyViewModel : IAgencyCellViewModel, IAgencyListCellViewModel
    {
        public AgencyData Agency { get; }
        public ICommand SelectCommand { get; }
        /// <summary>
        /// Fixed at construction, so this value does not change if the list is later reordered or
        /// extended.
        /// </summary>
        public bool IsLastItem { get; }

        public AgencyViewModel(AgencyData agency, ICommand selectAgencyCommand, bool isLastItem)
        {
            this.Agency = agency;
            SelectCommand = selectAgencyCommand;
            IsLastItem = isLastItem;
        }
    }
}
