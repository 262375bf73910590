/*
 * Registers the mail detail launch as an AT Internet screen named from the Courriers chapter,
 * once, at construction.
 */
using SeldeTo.Analytics.Providers.AtInternet;

namespace prinevio.Sources.Analytics.Mail.Detail
{
    public class XitiMailDetailAnalyticsConfigurer
    {
        internal static readonly string MAIL_DETAIL_SCREEN = Screens.Name("Courriers", "Consultation_courrier");

        private readonly IAtInternetFacade _facade;

        public XitiMailDetailAnalyticsConfigurer(IAtInternetFacade facade)
        {
            _facade = facade;
            Initialize();
        }

        private void Initialize() => _facade.RegisterScreen("MailPageTracker.mailConsultationPageLaunched", MAIL_DETAIL_SCREEN);
    }
}
