/*
 * Registers the AT Internet screen name and action tags for the mail list in the constructor, one
 * fixed tag per tracker key. Load more and retry use Click tags. Filter, back, opening a mail and
 * reporting an error use Navigation tags. The two error actions sit one level deeper, under
 * "Erreur_technique". This class also registers "MailPageTracker.retryClicked", which the Follow
 * configurer for this screen does not register.
 */
using SeldeTo.Analytics.Providers.AtInternet;
using static SeldeTo.Analytics.Providers.AtInternet.Screens;
using static SeldeTo.Analytics.Providers.AtInternet.Tags;

namespace prinevio.Sources.Analytics.Mail.List
{
    public class XitiMailListAnalyticsConfigurer
    {
        /// <summary>
        /// Every name here has the chapter "Courriers" and the subchapter "Liste_courriers".
        /// </summary>
        internal static readonly string MAIL_LIST_SCREEN = Screens.Name("Courriers", "Liste_courriers");
        internal static readonly ActionTag CLICK_ON_FILTER = Tags.Name("Courriers", "Liste_courriers", "Filtre").Navigation();
        internal static readonly ActionTag CLICK_ON_BACK = Tags.Name("Courriers", "Liste_courriers", "Back").Navigation();
        /// <summary>
        /// Shared by the load-more key, whichever way the user triggers it.
        /// </summary>
        internal static readonly ActionTag CLICK_OR_DRAG_MORE_MAILS = Tags.Name("Courriers", "Liste_courriers", "Voir_plus").Click();
        internal static readonly ActionTag CLICK_ON_MAIL_ITEM = Tags.Name("Courriers", "Liste_courriers", "Ouverture_courrier").Navigation();
        /// <summary>
        /// A four-part name: chapter, subchapter, "Erreur_technique", then the action label.
        /// </summary>
        internal static readonly ActionTag CLICK_ON_REPORT_ERROR = Tags.Name("Courriers", "Liste_courriers", "Erreur_technique", "Signaler_erreur").Navigation();
        internal static readonly ActionTag CLICK_ON_RETRY = Tags.Name("Courriers", "Liste_courriers", "Erreur_technique", "Reessayer").Click();


        private const string SCREEN_NAME = "Liste_courriers";
        private const string SOUS_CHAPITRE_COURRIERS = "Liste_courriers";
        private const string SOUS_SOUS_CHAPITRE_ERREUR_TECHNIQUE = "Erreur_technique";

        private readonly IAtInternetFacade _facade;

        public XitiMailListAnalyticsConfigurer(IAtInternetFacade facade)
        {
            _facade = facade;
            Initialize();
        }

        private void Initialize()
        {
            _facade.RegisterScreen("MailPageTracker.pageLaunched", MAIL_LIST_SCREEN);
            _facade.RegisterEvent("MailPageTracker.filterButtonClicked", CLICK_ON_FILTER);
            _facade.RegisterEvent("MailPageTracker.backButtonClicked", CLICK_ON_BACK);
            _facade.RegisterEvent("MailPageTracker.loadMoreResultClicked", CLICK_OR_DRAG_MORE_MAILS);
            _facade.RegisterEvent("MailPageTracker.detailClicked", CLICK_ON_MAIL_ITEM);
            _facade.RegisterEvent("MailPageTracker.reportAnIssueClicked", CLICK_ON_REPORT_ERROR);
            _facade.RegisterEvent("MailPageTracker.retryClicked", CLICK_ON_RETRY);
        }
    }
}
