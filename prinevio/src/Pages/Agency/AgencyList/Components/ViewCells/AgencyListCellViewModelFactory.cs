/*
 * Creates the cell view models that the list view model puts together: one agency cell per agency
 * sharing the given select command, plus title and separator cells.
 */
using System.Collections.Generic;
using System.Linq;
using prinevio.Sources.Model.Agency.Data;
using System.Windows.Input;
using prinevio.Sources.Pages.Agency.AgencyList.Components.ViewCells.Agency;
using prinevio.Sources.Pages.Agency.AgencyList.Components.ViewCells.Separator;
using prinevio.Sources.Pages.Agency.AgencyList.Components.ViewCells.Title;

namespace prinevio.Sources.Pages.Agency.AgencyList.Components.ViewCells
{
    public class AgencyListCellViewModelFactory: IAgencyListCellViewModelFactory
    {
        public IEnumerable<IAgencyCellViewModel> CreateAgencyList(IEnumerable<AgencyData> agencies,
            ICommand selectCommand)
        {
            // The input is materialized once so the last item can be found. Each agency equal to
            // it is marked as last, and an empty input marks none.
            var agenciesList = agencies.ToList();
            var lastItem = agenciesList.LastOrDefault();
            // Select is deferred: AgencyViewModels are created only when the caller enumerates the
            // result, and again on each new enumeration.
            return agenciesList
                .Select(agency => new AgencyViewModel(agency, selectCommand, agency == lastItem));
        }

        public IAgencyListCellViewModel CreateTitle(string title) => new AgencyListTitleViewModel(title);

        public IAgencyListCellViewModel CreateSeparator() => new AgencyListSeparatorViewModel();
    }
}
