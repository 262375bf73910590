/*
 * Immutable item holding a section title, set once in the constructor and copied into the title
 * cell's label.
 */
namespace prinevio.Sources.Pages.Agency.AgencyList.Components.ViewCells.Title
{
    public class AgencyListTitleViewModel : IAgencyListCellViewModel
    {
        public string Title { get; }

        public AgencyListTitleViewModel(string title)
        {
            Title = title;
        }
    }
}
