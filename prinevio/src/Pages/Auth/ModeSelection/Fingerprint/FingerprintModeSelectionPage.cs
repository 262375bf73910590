/*
 * Builds the biometric mode selection page. It resolves its view model from the dependency
 * resolver, adds a centred main button with a PIN code button below it, then calls Init with the
 * exit callback and eligible mode. The buttons are added before Init, so the text bindings already
 * exist when Init raises the change for MainButtonText.
 */
using prinevio.Sources.Pages.Auth.ModeSelection.Constants;
using prinevio.Sources.Services.Auth;
using prinevio.Sources.Model.Session;
using NormeZo.DI;
using NormeZo.UIComponents.Controls.Buttons;
using Xamarin.Forms;

namespace prinevio.Sources.Pages.Auth.ModeSelection.Fingerprint
{
    /// <summary>
    /// ℹ️ Cette page est montrée lorsque l'utilisateur est susceptible d'utiliser la période biométrique de son
    /// téléphone, sans bizarrerie.
    /// </summary>
    public class FingerprintModeSelectionPage : AuthModeSelectionPageBase
    {
        public FingerprintModeSelectionPage(AuthModeSelectionPageExitAction exitAction, LocalAuthMode eligibilityMode) : base(DependencyResolver.Current.Resolve<FingerprintModeSelectionPageViewModel>())
        {
            AddButtons();
            Vm.Init(exitAction, eligibilityMode);
        }

        public FingerprintModeSelectionPageViewModel Vm => Vm<FingerprintModeSelectionPageViewModel>();

        private void AddButtons()
        {
            var button = new BasicButton
            {
                HorizontalOptions = LayoutOptions.Center,
                Style = ModeSelectionStyles.MAIN_BUTTON,
                Command = Vm.MainButtonCommand
            };
            // Bound rather than set once, since MainButtonText depends on the mode, which is known
            // only after Init.
            button.SetBinding(BasicButton.TextProperty, nameof(Vm.MainButtonText));
            ContentLayout.Children.Add(button);

            var secondaryButton = new BasicButton
            {
                Margin = new Thickness(0, 55, 0, 0),
                Style = ModeSelectionStyles.SECONDARY_BUTTON,
                Text = Vm.PinCodeButtonText,
                Command = Vm.PinCodeButtonCommand
            };
            secondaryButton.SetBinding(BasicButton.TextProperty, nameof(Vm.PinCodeButtonText));
            ContentLayout.Children.Add(secondaryButton);
        }
    }
}
