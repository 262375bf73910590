/*
 * Analytics hooks for the informations page, each taking its view model: launch, back, feedback,
 * Cgu, logout, issue report, user switch, secret code and authentication mode actions. Two hooks
 * carry extra data: the consent value the notification switch was set to, and the LocalAuthMode
 * that was chosen.
 */
using prinevio.Sources.Services.Auth;

namespace prinevio.Sources.Pages.Informations
{
    public interface IInformationPageTracker
    {
        void PageLaunched(InformationsViewModel vm);
        void FeedbackClicked(InformationsViewModel vm);
        void BackClicked(InformationsViewModel vm);
        void CguClicked(InformationsViewModel vm);
        void LogoutClicked(InformationsViewModel vm);
        void ReportAnIssueClicked(InformationsViewModel vm);
        void NotificationSwitched(InformationsViewModel vm, bool isConsented);
        void SwitchUserClicked(InformationsViewModel vm);
        void ChangeSecretCodeClicked(InformationsViewModel vm);
        void ChangeAuthModeClicked(InformationsViewModel vm);
        void AuthModeChanged(InformationsViewModel vm, LocalAuthMode mode);
        void AuthModeChangeCanceled(InformationsViewModel vm);
    }
}
