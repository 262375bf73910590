/*
 * Registers the PIN verification screen and a click tag for the forgotten-code button with the AT
 * Internet facade, both during construction. The screen name and action tag are internal static
 * fields built once, so other code in the assembly can reuse them.
 */
using SeldeTo.Analytics.Providers.AtInternet;

namespace prinevio.Sources.Analytics.Auth.PinCode
{
    public class XitiVerifyPinCodeConfigurer
    {
        internal static readonly string VERIFY_PINCODE_SCREEN = Screens.Name("Authentification", "Confirmation_authentification_code_secret");
        internal static readonly ActionTag CLICK_ON_FORGOTTEN_PINCODE = Tags.Name("Authentification", "Oubli_code_secret").Click();
        private readonly IAtInternetFacade _facade;

        public XitiVerifyPinCodeConfigurer(IAtInternetFacade facade)
        {
            _facade = facade;
            Initialize();
        }

        private void Initialize()
        {
            _facade.RegisterScreen("VerifyPinCodePageTracker.pageLaunched",
                VERIFY_PINCODE_SCREEN);

            _facade.RegisterEvent("VerifyPinCodePageTracker.forgottenCodeButtonClicked", CLICK_ON_FORGOTTEN_PINCODE);
        }
    }
}
