/*
 * Maps the account choice page launch and its three buttons to AT Internet screen and action tags,
 * registering them once from the constructor.
 */
using SeldeTo.Analytics.Providers.AtInternet;

namespace prinevio.Sources.Analytics.Login.Valteren
{
    public class AtInternetAccountChoiceAnalyticsConfigurer
    {
        public const string SCREEN_NAME = "Choix_compte";

        /// <summary>
        /// The literal here equals SCREEN_NAME, but the other tags reference the constant, so
        /// renaming the constant would not reach this tag.
        /// </summary>
        public static readonly ActionTag CLIC_BACK = Tags.Name("Choix_compte", "Back").Navigation();
        public static readonly ActionTag CLIC_AUTRE_COMPTE = Tags.Name(SCREEN_NAME, "Autre_compte").Navigation();
        public static readonly ActionTag CLIC_CONFIRMER_COMPTE = Tags.Name(SCREEN_NAME, "Compte_existant").Navigation();

        private readonly IAtInternetFacade _facade;

        public AtInternetAccountChoiceAnalyticsConfigurer(IAtInternetFacade facade)
        {
            _facade = facade;
            Initialize();
        }

        private void Initialize()
        {
            _facade.RegisterScreen("AccountChoicePageTracker.PageLaunched", SCREEN_NAME);
            _facade.RegisterEvent("AccountChoicePageTracker.ChangeAccountClicked", CLIC_AUTRE_COMPTE);
            _facade.RegisterEvent("AccountChoicePageTracker.ConfirmAccountClicked", CLIC_CONFIRMER_COMPTE);
            _facade.RegisterEvent("AccountChoicePageTracker.BackClicked", CLIC_BACK);
        }
    }
}
