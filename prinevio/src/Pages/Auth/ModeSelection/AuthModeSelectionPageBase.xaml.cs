/*
 * Code-behind for a XAML page that hides the platform navigation bar, binds the given view model
 * and adds a cancel button to its own navigation bar. The bar, content layout and footer layout
 * come from XAML and are exposed so other code can fill the page.
 */
using prinevio.Sources.Pages.Auth.ModeSelection.Constants;
using prinevio.Sources.Pages.Component;
using prinevio.Sources.Pages.Constants;
using SeldeTo.Core.Component;
using SeldeTo.Core.Component.Navigation;
using SeldeTo.Core.Component.Navigation.Page;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace prinevio.Sources.Pages.Auth.ModeSelection
{
    public partial class AuthModeSelectionPageBase : PeContentPage
    {
        public AuthModeSelectionPageBase(IPePageViewModel context) : base(context)
        {
            // Must run before AddCancelButton, which needs InternalNavigationBar from XAML.
            InitializeComponent();

            NavigationPage.SetHasNavigationBar(this, false);
            this.BindingContext = context;
            AddCancelButton();
        }

        void AddCancelButton()
        {
            // Tapping the button runs the view model's CancelCommand.
            var CancelButton = new NormeZo.UIComponents.Controls.Buttons.BasicButton { Style = ModeSelectionStyles.CANCEL_BUTTON, Command = Vm.CancelCommand };
            NavigationBar.RightView = CancelButton;
            
            AutomationProperties.SetIsInAccessibleTree(CancelButton, true);
            // The accessible name is copied from Text once, so later Text changes won't update it.
            AutomationProperties.SetName(CancelButton, CancelButton.Text);
        }

        public NavigationBar NavigationBar => InternalNavigationBar;

        public AuthModeSelectionViewModelBase Vm => Vm<AuthModeSelectionViewModelBase>();

        public StackLayout ContentLayout => InternalContentLayout;

        public StackLayout FooterLayout => InternalFooterLayout;
    }
}
