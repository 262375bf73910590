/*
 * Supplies the fixed title, action text and style, and normal and disabled icon settings for the
 * agent entry of the home menu, as a small menu item that sets itself as its own view delegate
 * once its XAML is loaded.
 */
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using Xamarin.Forms.Internals;
using prinevio.Sources.Res;
using prinevio.Sources.Pages.Home.MenuItems.Components;
using prinevio.Sources.Pages.Home.MenuItems.Constants;

namespace prinevio.Sources.Pages.Home.MenuItems.Agent
{
    public partial class HomeAgentMenuItemView : HomeMenuSmallItem, IHomeMenuSmallItemView
    {
        public HomeAgentMenuItemView()
        {
            InitializeComponent();
            // Assigned after InitializeComponent, so the XAML content already exists; this
            // instance provides the values that IHomeMenuSmallItemView declares.
            ViewDelegate = this;
        }

        public string Title
        {
            get { return AppResources.HomeAgentTitleLabel; }
        }

        public override void UpdateActionText()
        {
            // Sets the base class's fields instead of returning values; the text comes from the
            // localized resources.
            _actionText = AppResources.HomeAgentActionLabel;
            _actionTextStyle = ItemStylesConstants.ACTION_TEXT_STYLE;
        }

        public string Icon
        {
            get { return "home_my_agent.png"; }
        }

        public double IconWidthRequest
        {
            get { return 25; }
        }

        public double IconHeightRequest
        {
            get { return 22; }
        }

        public string DisabledIcon
        {
            get { return "home_my_agent_disabled.png"; }
        }

        public double DisabledIconWidthRequest
        {
            get { return 25; }
        }

        public double DisabledIconHeightRequest
        {
            get { return 22; }
        }

        public string NotifIcon
        {
            // No notification icon: a null name with zero width and height.
            get { return null; }
        }
        public double NotifIconWidthRequest
        {
            get { return 0; }
        }

        public double NotifIconHeightRequest
        {
            get { return 0; }
        }
    }
}
