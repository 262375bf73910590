namespace prinevio.Sources.Pages.Agency.AgencyList.Components.ViewCells
{
    /// <summary>
    /// A row of the agency list: a title, a separator or an agency. The row's type picks its
    /// cell template.
    /// </summary>
    public interface IAgencyListCellViewModel
    {
    }
}
