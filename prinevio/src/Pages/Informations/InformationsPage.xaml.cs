/*
 * Sets up an information screen whose view model comes from the dependency resolver, then adjusts
 * its look by platform and device. On Android the notification switch thumb color follows its
 * toggle state, and the Android back button first closes any open action views. The toggle handler
 * attached in the constructor is detached in RemoveListenersOnDispose under the same Android
 * check.
 */
using prinevio.Sources.Pages.Constants;
using NormeZo.DI;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace prinevio.Sources.Pages.Informations
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class InformationsPage
    {
        public InformationsViewModel Vm => Vm<InformationsViewModel>();
        
        public InformationsPage() : base(DependencyResolver.Current.Resolve<InformationsViewModel>())
        {
            InitializeComponent();
            Xamarin.Forms.NavigationPage.SetHasNavigationBar(this, false);

            if (Device.RuntimePlatform == Device.Android)
            {
                // Runs once before subscribing, so the thumb matches the switch's starting state
                // and not only later toggles.
                UpdateThumbColor();
                NotificationSwitch.Toggled += NotificationSwitchOnToggled;
            }

            if (Device.Idiom == TargetIdiom.Tablet)
            {
                ContentContainer.Padding = new Thickness(10);
                BasicActionsContainer.BorderRadius = 3;
                BasicActionsContainer.BorderWidth = UIConstants.OnePixel;
                ConnectedActionsContainer.BorderRadius = 3;
                ConnectedActionsContainer.BorderWidth = UIConstants.OnePixel;
                
                // Tablet containers get their own borders, so the separate top border element is
                // hidden.
                ConnectedActionsContainerTopBorder.IsVisible = false;
            }
        }

        public override void RemoveListenersOnDispose()
        {
            if (Device.RuntimePlatform == Device.Android)
            {
                NotificationSwitch.Toggled -= NotificationSwitchOnToggled;
            }

            base.RemoveListenersOnDispose();
        }

        public override bool OnAndroidBackButtonPressed()
        {
            if (Vm.HasActionViews)
            {
                Vm.ActionViewCloseCommand.Execute(null);
                // Returning true here skips the base back handling for this press.
                return true;
            }

            return base.OnAndroidBackButtonPressed();
        }

        private void NotificationSwitchOnToggled(object sender, ToggledEventArgs e)
        {
            UpdateThumbColor();
        }

        private void UpdateThumbColor()
        {
            // When off, default resets the thumb color instead of setting a fixed off color.
            NotificationSwitch.ThumbColor = NotificationSwitch.IsToggled
                ? NotificationSwitch.OnColor
                : default;
        }
    }
}
