/*
 * Status update tile with actions: it wraps the basic status update delegate and adds the action
 * text picked from the view model's state, the big item height and styles, and a calendar
 * secondary action. The calendar's text, badge and accessibility names are computed on each get
 * from the view model's calendar flags, so they follow its current values.
 */
using System.Collections.Generic;
using prinevio.Sources.Model.User.Enum;
using prinevio.Sources.Pages.Home.MenuItems.Components.ViewDelegates;
using prinevio.Sources.Res;
using prinevio.Sources.Utils.Accessibility;
using Xamarin.Forms;

namespace prinevio.Sources.Pages.Home.MenuItems.StatusUpdate.ViewDelegates
{
    /// <summary>
    /// Adds the action text of the current status update state and the calendar secondary action
    /// to the basic status update delegate.
    /// </summary>
    public class HomeStatusUpdateMenuItemViewDelegate : HomeMenuItemWithActionsViewDelegate<HomeStatusUpdateMenuItemViewModel>
    {
        /// <summary>
        /// The basic delegate supplies everything not overridden here.
        /// </summary>
        public HomeStatusUpdateMenuItemViewDelegate(HomeStatusUpdateMenuItemBasicViewDelegate basicViewDelegate)
            : base(basicViewDelegate)
        {
        }

        /// <summary>
        /// The action names what a tap does in the current state; states with no action (impossible,
        /// unknown) get an empty text.
        /// </summary>
        public override void UpdateActionText()
        {
            // The style is set before the early return, so the limited-context path gets it too.
            ActionTextStyle = ConstantsConfig.ActionTextStyle;

            // Limited context wins over the state: a DONE state in limited context still shows the
            // update label, not the consult one.
            if (Vm.IsLimitedContext)
            {
                ActionText = AppResources.HomeStatusUpdateButtonLabel;
                return;
            }

            switch (Vm.StatusUpdateState)
            {
                case StatusUpdateState.OPEN:
                    ActionText = AppResources.HomeStatusUpdateButtonLabel;
                    break;
                // A submitted update and a draft both read as edit.
                case StatusUpdateState.UPDATE:
                case StatusUpdateState.DAC_DRAFT:
                    ActionText = AppResources.HomeStatusUpdateEditButtonLabel;
                    break;
                // An update being processed and one that is done can only be consulted.
                case StatusUpdateState.PROCESS:
                case StatusUpdateState.DONE:
                    ActionText = AppResources.HomeStatusUpdateConsultButtonLabel;
                    break;
                // A closed update shows the close/consult date label.
                case StatusUpdateState.CLOSE:
                    ActionText = AppResources.HomeStatusUpdateCloseConsultDateLabel;
                    break;
                default:
                    ActionText = string.Empty;
                    break;
            }
        }

        public override string FeatureDisabledIcon => ConstantsConfig.StatusUpdateFeatureDisabledIcon;

        /// <summary>
        /// Disabled and unavailable status texts use the big-item styles, matching the big item
        /// height below.
        /// </summary>
        public override Style StatusTextDisabledStyle => ConstantsConfig.BigItemStatusTextDisabledStyle;
        public override Style StatusTextUnavailableStyle => ConstantsConfig.BigItemStatusTextUnavailableStyle;

        public override double ItemHeight => ConstantsConfig.BigItemHeight;

        /// <summary>
        /// The calendar action is always shown; when the periods cannot be read it shows the
        /// unavailable label instead of being hidden.
        /// </summary>
        public override bool IsVisibleSecondaryAction => true;

        /// <summary>
        /// Both conditions are needed: a service that is available but not open still shows the
        /// unavailable label.
        /// </summary>
        public override string SecondaryActionText => (Vm.IsSecondaryServiceAvailable && Vm.IsSecondaryServiceOpen)
                                                      ? AppResources.HomeCalendarButtonLabel
                                                      : AppResources.HomeCalendarButtonUnavailableLabel;

        /// <summary>
        /// The notification label is added only while the calendar has new dates; otherwise the
        /// second entry is null.
        /// </summary>
        public override string SecondaryAccessibilityName =>
            new List<string> { base.SecondaryAccessibilityName,
                               Vm.HasNewDateInCalendar ? AppResources.HomeCalendarButtonNotifAccessibilityLabel : null }.Join();

        /// <summary>
        /// The loading name is built from the tile title, the calendar label and the loading word,
        /// not from the base accessibility name.
        /// </summary>
        public override string SecondaryLoadingAccessibilityName =>
            new List<string> { Title, AppResources.HomeCalendarButtonLabel, AppResources.Loading }.Join();

        public override string SecondaryActionIcon => ConstantsConfig.StatusUpdateCalendarIcon;
        public override double SecondaryActionIconWidthRequest => ConstantsConfig.StatusUpdateCalendarIconWidth;
        public override double SecondaryActionIconHeightRequest => ConstantsConfig.StatusUpdateCalendarIconHeight;

        /// <summary>
        /// The badge shows only while the calendar has new dates; otherwise it takes no space.
        /// </summary>
        public override string SecondaryActionNotifIcon => Vm.HasNewDateInCalendar ? ConstantsConfig.StatusUpdateCalendarNotificationIcon : null;
        /// <summary>
        /// Width and height drop to 0 together with the null icon, so the missing badge leaves no
        /// gap.
        /// </summary>
        public override double SecondaryActionNotifIconWidthRequest => Vm.HasNewDateInCalendar ? ConstantsConfig.StatusUpdateCalendarNotificationIconWidth : 0;
        public override double SecondaryActionNotifIconHeightRequest => Vm.HasNewDateInCalendar ? ConstantsConfig.StatusUpdateCalendarNotificationIconHeight : 0;

        /// <summary>
        /// The disabled calendar icon reuses the enabled icon's width and height, so the action
        /// keeps its size in both states.
        /// </summary>
        public override string DisabledSecondaryActionIcon => ConstantsConfig.StatusUpdateCalendarDisabledIcon;
        public override double DisabledSecondaryActionIconWidthRequest => ConstantsConfig.StatusUpdateCalendarIconWidth;
        public override double DisabledSecondaryActionIconHeightRequest => ConstantsConfig.StatusUpdateCalendarIconHeight;
    }
}
