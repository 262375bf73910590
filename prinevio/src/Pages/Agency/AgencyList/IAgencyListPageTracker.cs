/*
 * Tracking hooks for the agency list page, including the number of agencies and load errors.
 */
namespace prinevio.Sources.Pages.Agency.AgencyList
{
    public interface IAgencyListPageTracker
    {
        void PageLaunched();
        void GoBackClicked();
        void OnAgencySelected();
        void UpdateAgencyCount(int count);
        void GoToMapClicked();
        void AgencyListHadError();
    }
}
