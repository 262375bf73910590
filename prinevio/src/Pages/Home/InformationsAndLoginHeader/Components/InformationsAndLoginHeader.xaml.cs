/*
 * Code-behind for a header layout that puts a login button in its navigation bar's right slot only
 * while the user is not logged in. The button is built once in the constructor. The header listens
 * to the view model's PropertyChanged and re-evaluates the slot only when
 * IsVisibleLoginInformations changes. On a tablet wider than UIConstants.MAX_WIDTH_TABLET, no
 * button is created and the slot stays empty.
 */
using SeldeTo.Core.Component;
using prinevio.Sources.Pages.Constants;
using prinevio.Sources.Res;
using NormeZo.CrossDevice;
using NormeZo.DI;
using NormeZo.LoggerFacade;
using Xamarin.Forms;

namespace prinevio.Sources.Pages.Home.InformationsAndLoginHeader.Components
{
    public partial class InformationsAndLoginHeader : StackLayout
    {
        /// <summary>
        /// This is null on wide tablets, because CreateRightViewForNotConnectedState returns null
        /// there.
        /// </summary>
        private View _rightViewNotConnected;

        public InformationsAndLoginHeader()
        {
            InitializeComponent();

            _rightViewNotConnected = CreateRightViewForNotConnectedState();
            Vm.PropertyChanged += HandleVmPropertyChanged;
            // Applies the current login state once, because PropertyChanged only reports later
            // changes.
            RefreshConnectionButton();
        }

        private void HandleVmPropertyChanged(object sender, System.ComponentModel.PropertyChangedEventArgs e)
        {
            if (e.PropertyName.Equals(nameof(HomeInformationsAndLoginHeaderViewModel.IsVisibleLoginInformations)))
            {
                RefreshConnectionButton();
            }
        }

        private void RefreshConnectionButton()
        {
            Logger.Debug("RefreshConnectionButton (logged:{0})", Vm.IsVisibleLoginInformations);
            // The slot is cleared when logged in, or on a wide tablet. For example, with
            // IsVisibleLoginInformations false on a phone, the slot gets the login button.
            if (Vm.IsVisibleLoginInformations || (Device.Idiom == TargetIdiom.Tablet && CrossDeviceService.DisplayInfo.Width > UIConstants.MAX_WIDTH_TABLET))
            {
                NavigationBar.RightView = null;
            }
            else
            {
                NavigationBar.RightView = _rightViewNotConnected;
            }
        }

        private View CreateRightViewForNotConnectedState()
        {
            Logger.Verbose("CreateRightViewForNotConnectedState");
#pragma warning disable CC0090 // Instanciation d’un objet sur place
            if (Device.Idiom == TargetIdiom.Tablet && CrossDeviceService.DisplayInfo.Width > UIConstants.MAX_WIDTH_TABLET)
            {
                return null;
            }

            // Tapping the button runs the view model's LogInCommand.
            return new NormeZo.UIComponents.Controls.Buttons.BasicButton
            {
                VerticalOptions = LayoutOptions.FillAndExpand,
                Text = AppResources.HomeLoginActionLabel,
                BackgroundColor = Color.Transparent,
                TextColor = UIConstants.HOME_LOGIN_ACTION_TEXT_COLOR,
                FontSize = 13,
                FontFamily = UIConstants.FONT_FAMILY_REGULAR,
                HorizontalOptions = LayoutOptions.End,
                Padding = new Thickness(15, 0),
                Command = Vm.LogInCommand
            };
#pragma warning restore CC0090 // Instanciation d’un objet sur place
        }

        /// <summary>
        /// Resolved through the container on every read, so the subscription, the button's command
        /// and the checks use whatever instance it returns each time.
        /// </summary>
        private HomeInformationsAndLoginHeaderViewModel Vm => DependencyResolver.Current.Resolve<HomeInformationsAndLoginHeaderViewModel>();

        public NavigationBar NavBar => NavigationBar;

        /// <summary>
        /// Static, so one logger is shared by all header instances.
        /// </summary>
        private static ILogger Logger = Log.ForContext<InformationsAndLoginHeader>();
    }
}
