/*
 * Registers the PIN creation screen with the AT Internet facade as soon as an instance is built.
 * The screen name is a static field computed once from two labels.
 */
using SeldeTo.Analytics.Providers.AtInternet;
using prinevio.Sources.Analytics.Auth.PinCode;

namespace prinevio.Sources.Analytics.Auth.PinCode
{
    public class XitiCreatePinCodeConfigurer
    {
        private readonly IAtInternetFacade _facade;

        private static readonly string CREATE_PINCODE_SCREEN = Screens.Name("Authentification", "Choix_code_secret");

        public XitiCreatePinCodeConfigurer(IAtInternetFacade facade)
        {
            // Must be set before Initialize uses it.
            _facade = facade;
            Initialize();
        }

        private void Initialize()
        {
            _facade.RegisterScreen("CreatePinCodePageTracker.pageLaunched",
                CREATE_PINCODE_SCREEN);
        }
    }
}
