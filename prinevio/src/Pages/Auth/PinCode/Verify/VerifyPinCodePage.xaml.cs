/*
 * PIN verification page built on the shared PIN page. It resolves its view model from the
 * dependency resolver and initialises it with the exit action and flow. It then puts a
 * forgotten-code button in the navigation bar's left slot, opposite the optional cancel button.
 * The parameterless constructor passes no exit action and the authentication flow.
 */
using SeldeTo.Core.Component;
using prinevio.Sources.Model.PinCode;
using prinevio.Sources.Pages.Auth.PinCode.Constants;
using prinevio.Sources.Pages.Auth.Utils;
using NormeZo.CrossDevice;
using NormeZo.DI;
using NormeZo.UIComponents.Controls.Buttons;
using Xamarin.Forms;

namespace prinevio.Sources.Pages.Auth.PinCode.Verify
{
    public class VerifyPinCodePage : PinCodePageBase, IPageWithNavigationBar
    {
        public VerifyPinCodePage() : this(null, PinCodeFlow.Authentication) { }

        public VerifyPinCodePage(VerifyPinCodePageExitAction exitAction, PinCodeFlow flow) : base(DependencyResolver.Current.Resolve<VerifyPinCodePageViewModel>())
        {
            // This runs after the base constructor, so the layout, binding context and keypad
            // validator are already set when Init is called.
            Vm.Init(exitAction, flow);

            AddForgottenCodeButton();
        }

        protected override void OnVmPropertyChanged(object sender, System.ComponentModel.PropertyChangedEventArgs e)
        {
            base.OnVmPropertyChanged(sender, e);
            // On top of the base reaction to critical errors, any nonblank error message shakes
            // the keypad here, whether critical or not.
            if (e.PropertyName == "ErrorMessage" && !string.IsNullOrWhiteSpace(Vm.ErrorMessage))
            {
                ShakeUtils.ShakeAndVibrate(PinKeypad, null);
            }
        }

        private void AddForgottenCodeButton()
        {
            var forgottenCodeButton = new BasicButton() { Style = PinCodePageStyles.FORGOTTEN_CODE_BUTTON, Command = Vm.ForgottenCodeCommand };
            NavigationBar.LeftView = forgottenCodeButton;
            MainThread.Invoke(() =>
            {
                AutomationProperties.SetIsInAccessibleTree(forgottenCodeButton, true);
                AutomationProperties.SetName(forgottenCodeButton, forgottenCodeButton.Text);
            });
        }

        public VerifyPinCodePageViewModel Vm => Vm<VerifyPinCodePageViewModel>();

        public NavigationBar GetNavigationBar() => NavigationBar;
    }
}
