/*
 * Stateless marker item whose type alone makes the template selector pick the separator cell.
 */
namespace prinevio.Sources.Pages.Agency.AgencyList.Components.ViewCells.Separator
{
    public class AgencyListSeparatorViewModel : IAgencyListCellViewModel
    {
        #region constructors

        public AgencyListSeparatorViewModel()
        {
        }

        #endregion
    }
}
