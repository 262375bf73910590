/*
 * Maps view model property changes to partial refreshes of the status update item view. A change
 * to the information text redraws the texts and icons but not the notification mark. A change to
 * the new calendar date flag also redraws the notification. Any other property falls through to
 * the base handler.
 */
using prinevio.Sources.Pages.Home.MenuItems.Components;
using prinevio.Sources.Pages.Home.MenuItems.Components.ViewDelegates;
using prinevio.Sources.Pages.Home.MenuItems.Configs;
using prinevio.Sources.Pages.Home.MenuItems.LabelConverter;
using prinevio.Sources.Pages.Home.MenuItems.StatusUpdate.ViewDelegates;
using System.ComponentModel;

namespace prinevio.Sources.Pages.Home.MenuItems.StatusUpdate
{
    public abstract class HomeStatusUpdateMenuItemViewBase<T, W> : HomeMenuItemViewBase<T, W> where T : HomeStatusUpdateMenuItemViewModel
                                                                                                                       where W : HomeMenuItemBase, new()
    {
        public override void OnVmPropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            if (e.PropertyName.Equals(nameof(HomeStatusUpdateMenuItemViewModel.InformationsText)))
            {
                // Only the text and icons depend on the information text, so the notification mark
                // is left as it is.
                ItemView.Refresh(texts: true,
                                 icons: true,
                                 notif: false);
            }
            else if (e.PropertyName.Equals(nameof(HomeStatusUpdateMenuItemViewModel.HasNewDateInCalendar)))
            {
                // The new-date flag changes the notification mark, so all three parts are redrawn.
                ItemView.Refresh(texts: true,
                                 icons: true,
                                 notif: true);
            }
            else
            {
                base.OnVmPropertyChanged(sender, e);
            }
        }
    }
}
