/*
 * Wires the notification consent prompt to AT Internet in the constructor: its page launch key
 * maps to a screen name, and its consent and refuse keys map to click action tags.
 */
using prinevio.Sources.Pages.Upload.List.NotificationsConsent;
using SeldeTo.Analytics.Providers.AtInternet;

namespace prinevio.Sources.Analytics.Upload.List.NotificationsConsent
{
    public class XitiNotificationsConsentAnalyticsConfigurer
    {
        private const string SUB_CHAPTER = "Consentement_notifications";
        
        internal static readonly string SCREEN =
            Screens.Name("Mes_justificatifs", "Consentement_notifications");
        
        /// <summary>
        /// Both tags share the chapter and sub-chapter of SCREEN and differ only in the label,
        /// Activer or Non_merci; Click() marks them as click actions.
        /// </summary>
        internal static readonly ActionTag CLICK_CONSENT =
            Tags.Name("Mes_justificatifs", "Consentement_notifications", "Activer").Click();
        internal static readonly ActionTag CLICK_REFUSE =
            Tags.Name("Mes_justificatifs", "Consentement_notifications", "Non_merci").Click();
        
        private readonly IAtInternetFacade _atInternet;
        
        public XitiNotificationsConsentAnalyticsConfigurer(IAtInternetFacade atInternet)
        {
            _atInternet = atInternet;
            Initialize();
        }

        private void Initialize()
        {
            _atInternet.RegisterScreen(
                NotificationsConsentPageTracker.PageLaunchedKey, SCREEN
            );
            // The same consent and refuse keys also drive the consent answer recorded by the
            // upload list's FollowAnalytics configurer.
            _atInternet.RegisterEvent(
                NotificationsConsentPageTracker.ConsentClickedKey, CLICK_CONSENT
            );
            _atInternet.RegisterEvent(
                NotificationsConsentPageTracker.RefuseClickedKey, CLICK_REFUSE
            );
        }
    }
}
