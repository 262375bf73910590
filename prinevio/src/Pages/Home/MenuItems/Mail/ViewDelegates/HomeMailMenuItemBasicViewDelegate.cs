using prinevio.Sources.Pages.Home.MenuItems.Components.ViewDelegates;
using prinevio.Sources.Pages.Home.MenuItems.Configs;
using prinevio.Sources.Pages.Home.MenuItems.LabelConverter;
using prinevio.Sources.Res;
using Xamarin.Forms;

namespace prinevio.Sources.Pages.Home.MenuItems.Mail.ViewDelegates
{
    /// <summary>
    /// Basic letters tile. Unread letters switch the status text, its colour and the icon.
    /// </summary>
    public class HomeMailMenuItemBasicViewDelegate : HomeMenuBasicItemViewDelegate<HomeMailMenuItemViewModel>
    {
        public override string Title => AppResources.HomeMailTitle;

        public HomeMailMenuItemBasicViewDelegate(HomeMailMenuItemViewModel vm, HomeDefaultUiConstantsConfig constants, IHomeMenuItemLabelConverter labelConverter)
            : base(vm, constants, labelConverter)
        {
        }

        public override void UpdateStatusText()
        {
            if (!Vm.HasUnreadMail)
            {
                StatusText = AppResources.HomeMailActionLabel;
                StatusTextStyle = ConstantsConfig.StatusTextWithActionStyle;
                return;
            }

            StatusText = AppResources.HomeMailNotReadActionLabel;
            StatusTextStyle = new Style(typeof(Label)) { BasedOn = ConstantsConfig.StatusTextWithActionStyle };
            StatusTextStyle.Setters.Add(Label.TextColorProperty, ConstantsConfig.MailUnreadTextColor);
        }

        public override string Icon => Vm.HasUnreadMail ? ConstantsConfig.MailUnreadIcon : ConstantsConfig.MailIcon;
        public override double IconWidthRequest => ConstantsConfig.MailIconWidth;
        public override double IconHeightRequest => ConstantsConfig.MailIconHeight;
        public override string DisabledIcon => ConstantsConfig.MailDisabledIcon;
        public override string NotifIcon => default;
        public override double NotifIconWidthRequest => default;
        public override double NotifIconHeightRequest => default;
    }
}
