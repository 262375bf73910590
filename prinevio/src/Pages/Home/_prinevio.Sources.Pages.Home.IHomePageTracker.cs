/*
 * Analytics contract for the home page. Most methods report a click on one menu item and take the
 * home view model. The login, banner login, informations and candidate website hooks instead take
 * the view model of the header, connection bar or candidate home they come from, so callers must
 * pass that component's view model and not the home one.
 */
using prinevio.Sources.Pages.Home.Candidate;
using prinevio.Sources.Pages.Home.ConnectionBar;
using prinevio.Sources.Pages.Home.InformationsAndLoginHeader;

namespace prinevio.Sources.Pages.Home
{
    public interface IHomePageTracker
    {
        void PageLaunched(IHomeViewModel vm);
        void StatusUpdateItemClicked(IHomeViewModel vm);
        void CalendarItemClicked(IHomeViewModel vm);
        void AgencyItemClicked(IHomeViewModel vm);
        void SearchAgenciesItemClicked(IHomeViewModel vm);
        void MailItemClicked(IHomeViewModel vm);
        void CompensationItemClicked(IHomeViewModel vm);
        void AttestationItemClicked(IHomeViewModel vm);
        void StatusChangeItemClicked(IHomeViewModel vm);
        void UploadItemClicked(IHomeViewModel vm);
        void AppMyOffersItemClicked(IHomeViewModel vm);
        void AppEventsItemClicked(IHomeViewModel vm);
        void AgentItemClicked(IHomeViewModel vm);
        void PaymentsItemClicked(IHomeViewModel vm);
        void UploadSendFilesItemClicked(IHomeViewModel vm);
        void LoginButtonClicked(IHomeInformationsAndLoginHeaderViewModel vm);
        void LoginButtonFromBannerClicked(IConnectionBarViewModel vm);
        void InformationsButtonClicked(IHomeInformationsAndLoginHeaderViewModel vm);
        void CandidateHomeWebsiteButtonClicked(ICandidateHomeViewModel vm);
    }
}
