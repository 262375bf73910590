/*
 * Builds a bordered bar with a view model from the dependency resolver, and lets a larger touch
 * area around an inner button show that button's pressed color and run its touch-up command.
 */
using prinevio.Sources.Pages.Constants;
using prinevio.Sources.Pages.Home.MenuItems.Constants;
using NormeZo.DI;
using Xamarin.Forms;

namespace prinevio.Sources.Pages.Home.ConnectionBar.Components
{
    public partial class ConnectionBar : NormeZo.Commons.Components.ZaltevanStackLayout
    {
        public ConnectionBar()
        {
            InitializeComponent();
            // Must follow InitializeComponent, since the named elements it wires are created
            // there.
            InitButtonWithExtraTouchArea();
            BindingContext = DependencyResolver.Current.Resolve<ConnectionBarViewModel>();
            BorderColor = HomeDefaultConstants.HOME_ITEM_BORDER_COLOR;
            BorderRadius = 3;
            BorderWidth = UIConstants.OnePixel;
        }

        private void InitButtonWithExtraTouchArea()
        {
            // Captured once, so both release handlers restore the construction-time color rather
            // than the pressed one.
            var innerButtonNormalColor = InnerButton.BackgroundColor;
            ButtonWithExtraTouchArea.TouchDownCommand = new Command(() =>
            {
                InnerButton.BackgroundColor = InnerButton.SelectedItemColor;
            });
            ButtonWithExtraTouchArea.TouchUpCommand = new Command(() =>
            {
                InnerButton.BackgroundColor = innerButtonNormalColor;
                // Runs the inner button's own command with its own parameter.
                InnerButton.TouchUpCommand.Execute(InnerButton.TouchUpCommandParameter);
            });
            // Restores the color without running the inner command.
            ButtonWithExtraTouchArea.TouchEndCommand = new Command(() =>
            {
                InnerButton.BackgroundColor = innerButtonNormalColor;
            });
        }
    }
}
