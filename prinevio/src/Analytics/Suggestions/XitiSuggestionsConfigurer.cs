/*
 * Maps the suggestions page's tracker notifications to AT Internet screen and action tags. The
 * constructor calls Initialize at once, so every registration happens when an instance is built.
 * The download and open variants each get three tags under their own chapter name. This keeps
 * their close and later clicks apart, since they share labels such as "Fermer". Close and later
 * clicks are navigation tags, the download click is a download tag, and the open click is an exit
 * tag.
 */
using SeldeTo.Analytics.Providers;
using SeldeTo.Analytics.Providers.AtInternet;

namespace prinevio.Sources.Analytics.Suggestions
{
    public class XitiSuggestionsConfigurer
    {
        /// <summary>
        /// Screen path made of the two levels "DAC" and "Suggestions".
        /// </summary>
        internal static readonly string SCREEN_FORMAT = Screens.Name("DAC", "Suggestions");

        /// <summary>
        /// Third tag level, so the same button labels under the open chapter still give different
        /// tags.
        /// </summary>
        private const string DOWNLOAD_CHAPTER = "Telecharger_Mes_Offres";
        internal static readonly ActionTag CLICK_ON_CLOSE_DOWNLOAD = Tags.Name("DAC", "Suggestions", DOWNLOAD_CHAPTER, "Fermer").Navigation();
        internal static readonly ActionTag CLICK_ON_LATER_DOWNLOAD = Tags.Name("DAC", "Suggestions", DOWNLOAD_CHAPTER, "Plus_tard").Navigation();
        internal static readonly ActionTag CLICK_ON_CLICK_DOWNLOAD = Tags.Name("DAC", "Suggestions", DOWNLOAD_CHAPTER, "Telecharger").Download();

        private const string OPEN_CHAPTER = "Ouvrir_Mes_Offres";
        internal static readonly ActionTag CLICK_ON_CLOSE_OPEN = Tags.Name("DAC", "Suggestions", OPEN_CHAPTER, "Fermer").Navigation();
        internal static readonly ActionTag CLICK_ON_LATER_OPEN = Tags.Name("DAC", "Suggestions", OPEN_CHAPTER, "Plus_tard").Navigation();
        /// <summary>
        /// Marked as an exit tag rather than navigation, unlike the other clicks of this variant.
        /// </summary>
        internal static readonly ActionTag CLICK_ON_CLICK_OPEN = Tags.Name("DAC", "Suggestions", OPEN_CHAPTER, "Ouvrir").Exit();

        private readonly IAtInternetFacade _atInternet;

        public XitiSuggestionsConfigurer(IAtInternetFacade atInternet)
        {
            _atInternet = atInternet;
            Initialize();
        }

        private void Initialize()
        {
            // Keyed by the same tracker name that the Follow configurer registers for this page.
            _atInternet.RegisterScreen("SuggestionsPageTracker.pageLaunched", SCREEN_FORMAT);

            _atInternet.RegisterEvent("SuggestionsPageTracker.closeDownloadClicked", CLICK_ON_CLOSE_DOWNLOAD);
            _atInternet.RegisterEvent("SuggestionsPageTracker.laterDownloadClicked", CLICK_ON_LATER_DOWNLOAD);
            _atInternet.RegisterEvent("SuggestionsPageTracker.clickDownloadClicked", CLICK_ON_CLICK_DOWNLOAD);

            _atInternet.RegisterEvent("SuggestionsPageTracker.closeOpenClicked", CLICK_ON_CLOSE_OPEN);
            _atInternet.RegisterEvent("SuggestionsPageTracker.laterOpenClicked", CLICK_ON_LATER_OPEN);
            _atInternet.RegisterEvent("SuggestionsPageTracker.clickOpenClicked", CLICK_ON_CLICK_OPEN);
        }

    }
}
