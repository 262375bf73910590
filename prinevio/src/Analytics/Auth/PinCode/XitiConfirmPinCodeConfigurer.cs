/*
 * Registers the PIN confirmation screen with the AT Internet facade. The constructor runs
 * Initialize, so building an instance is all the registration needs.
 */
using SeldeTo.Analytics.Providers.AtInternet;

namespace prinevio.Sources.Analytics.Auth.PinCode
{
    public class XitiConfirmPinCodeConfigurer
    {
        private readonly IAtInternetFacade _facade;

        private static readonly string CONFIRM_CREATE_PINCODE_SCREEN = Screens.Name("Authentification", "Confirmation_code_secret");

        public XitiConfirmPinCodeConfigurer(IAtInternetFacade facade)
        {
            // Assigned before Initialize, which reads it.
            _facade = facade;
            Initialize();
        }

        private void Initialize()
        {
            _facade.RegisterScreen("ConfirmCreatePinCodePageTracker.pageLaunched",
                CONFIRM_CREATE_PINCODE_SCREEN);
        }
    }
}
