/*
 * Builds the PIN code mode selection page: it resolves its view model, adds one full-width main
 * button to the footer with an 8 bottom margin, then calls Init. It also exposes its inherited
 * navigation bar through IPageWithNavigationBar.
 */
using prinevio.Sources.Pages.Auth.ModeSelection.Constants;
using prinevio.Sources.Services.Auth;
using prinevio.Sources.Model.Session;
using NormeZo.DI;
using NormeZo.UIComponents.Controls.Buttons;
using Xamarin.Forms;

namespace prinevio.Sources.Pages.Auth.ModeSelection.PinCode
{
    /// <summary>
    /// ℹ️ Cette page est montrée lorsque l'utilisateur a tenté d'activer la période biométrique, mais via un autre
    /// moyen que le code PIN.
    /// </summary>
    public class PinCodeModeSelectionPage : AuthModeSelectionPageBase, IPageWithNavigationBar
    {
        public PinCodeModeSelectionPage(AuthModeSelectionPageExitAction exitAction, LocalAuthMode eligibilityMode) : base(DependencyResolver.Current.Resolve<PinCodeModeSelectionPageViewModel>())
        {
            // The button comes first because AddButtons reads MainButtonCommand, which the view
            // model creates in its constructor; only after that does Init set the exit callback.
            AddButtons();
            Vm.Init(exitAction, eligibilityMode);
        }

        public PinCodeModeSelectionPageViewModel Vm => Vm<PinCodeModeSelectionPageViewModel>();

        private void AddButtons()
        {
            var button = new BasicButton
            {
                HorizontalOptions = LayoutOptions.FillAndExpand,
                Style = ModeSelectionStyles.MAIN_BUTTON,
                Margin = new Thickness(0, 0, 0, 8),
                Command = Vm.MainButtonCommand
            };
            button.SetBinding(BasicButton.TextProperty, nameof(Vm.MainButtonText));
            FooterLayout.Children.Add(button);
        }

        /// <summary>
        /// Returns the navigation bar inherited from the base page, which satisfies
        /// IPageWithNavigationBar.
        /// </summary>
        public SeldeTo.Core.Component.NavigationBar GetNavigationBar() => NavigationBar;
    }
}
