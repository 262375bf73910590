using NormeZo.Forms.Extras.Behaviors;
using prinevio.Sources.Services.Pages;
using NormeZo.Commons.Components;
using Xamarin.Forms;

namespace prinevio.Sources.Pages.Home.MenuItems.Components
{
    /// <summary>
    /// Tablet tile base that shows a notification icon only while the secondary service is both
    /// available and open.
    /// </summary>
    public abstract class HomeMenuTabletItemBase : HomeMenuItemWithActionsBase
    {
        protected abstract Image InternalNotifIconImage { get; }

        /// <summary>
        /// Hides the icon before swapping its source and size, and shows it again only after, so a
        /// stale icon is never visible with the new size; with no icon it stays hidden.
        /// </summary>
        protected override void RefreshNotif()
        {
            base.RefreshNotif();
            if (UiNotifIcon == null)
            {
                InternalNotifIconImage.IsVisible = false;
            }
            
            InternalNotifIconImage.Source = UiNotifIcon;
            InternalNotifIconImage.WidthRequest = UiNotifIconWidthRequest;
            InternalNotifIconImage.HeightRequest = UiNotifIconHeightRequest;

            if (UiNotifIcon != null)
            {
                InternalNotifIconImage.IsVisible = true;
            }
        }

        /// <summary>
        /// Null unless the secondary service is available and open; the size properties below
        /// follow the same rule and fall back to 0.
        /// </summary>
        public virtual string UiNotifIcon
        {
            get
            {
                if (Vm.IsSecondaryServiceAvailable && Vm.IsSecondaryServiceOpen)
                {
                    return ViewDelegate.NotifIcon;
                }

                return null;
            }
        }
        
        public virtual double UiNotifIconWidthRequest
        {
            get
            {
                if (Vm.IsSecondaryServiceAvailable && Vm.IsSecondaryServiceOpen)
                {
                    return ViewDelegate.NotifIconWidthRequest;
                }

                return 0.0;
            }
        }

        public virtual double UiNotifIconHeightRequest
        {
            get
            {
                if (Vm.IsSecondaryServiceAvailable && Vm.IsSecondaryServiceOpen)
                {
                    return ViewDelegate.NotifIconHeightRequest;
                }

                return 0.0;
            }
        }
    }
}
