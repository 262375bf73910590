/*
 * Registers AT Internet tags for the mail filter screen under the same tracker keys that the
 * Follow configurer uses. The page launch maps to a screen name, and each of the three buttons
 * maps to a navigation action tag. Registration runs in the constructor, so the tags are active as
 * soon as the object exists.
 */
using SeldeTo.Analytics.Providers.AtInternet;
using static SeldeTo.Analytics.Providers.AtInternet.Screens;
using static SeldeTo.Analytics.Providers.AtInternet.Tags;

namespace prinevio.Sources.Analytics.Mail.Filter
{
    public class XitiMailFilterAnalyticsConfigurer
    {
        /// <summary>
        /// Every name here has the chapter "Courriers" and the subchapter
        /// "Filtrage_liste_courriers". The action tags add one label: "Fermer" for back, "Filtrer"
        /// for the filter button and "Supprimer_filtres" for the clearButtonClicked key.
        /// </summary>
        internal static readonly string MAIL_FILTER_SCREEN = Screens.Name("Courriers", "Filtrage_liste_courriers");
        internal static readonly ActionTag BACK_CLICK = Tags.Name("Courriers", "Filtrage_liste_courriers", "Fermer").Navigation();
        internal static readonly ActionTag FILTER_CLICK = Tags.Name("Courriers", "Filtrage_liste_courriers", "Filtrer").Navigation();
        internal static readonly ActionTag CLEAR_FILTER_CLICK = Tags.Name("Courriers", "Filtrage_liste_courriers", "Supprimer_filtres").Navigation();

        private readonly IAtInternetFacade _facade;

        public XitiMailFilterAnalyticsConfigurer(IAtInternetFacade facade)
        {
            _facade = facade;
            Initialize();
        }

        private void Initialize()
        {
            _facade.RegisterScreen("MailFilterPageTracker.pageLaunched", MAIL_FILTER_SCREEN);
            _facade.RegisterEvent("MailFilterPageTracker.backButtonClicked", BACK_CLICK);
            _facade.RegisterEvent("MailFilterPageTracker.filterButtonClicked", FILTER_CLICK);
            _facade.RegisterEvent("MailFilterPageTracker.clearButtonClicked", CLEAR_FILTER_CLICK);
        }
    }
}
