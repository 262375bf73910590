/*
 * Contracts for home menu item views. The basic interface carries a title; enabled and disabled
 * icons; status, information and action texts, each with its own style; line limits; a loading
 * message; and a label converter. The small variant adds a notification icon. The big variant adds
 * a secondary action with normal, notification and disabled icons and its own text.
 */
using prinevio.Sources.Pages.Home.MenuItems.LabelConverter;
using Xamarin.Forms;

namespace prinevio.Sources.Pages.Home.MenuItems.Components
{
    public interface IHomeMenuBasicItemView
    {
        string Title { get; }

        string Icon { get; }
        /// <summary>
        /// Each icon comes with its own width and height request, so the enabled and disabled icons
        /// can differ in size.
        /// </summary>
        double IconWidthRequest { get; }
        double IconHeightRequest { get; }
        string DisabledIcon { get; }
        double DisabledIconWidthRequest { get; }
        double DisabledIconHeightRequest { get; }

        string StatusText { get; }
        Style StatusTextStyle { get; }

        string InformationsText { get; }
        Style InformationsTextStyle { get; }

        string InformationsComplementaryText { get; }
        Style InformationsComplementaryTextStyle { get; }

        string ActionText { get; }
        Style ActionTextStyle { get; }

        int InformationsTextMaxLines { get; }
        int InformationsComplementaryTextMaxLines { get; }

        /// <summary>
        /// A FormattedString rather than a plain string, so the loading message can mix differently
        /// styled spans.
        /// </summary>
        FormattedString LoadingMessage { get; }

        IHomeMenuItemLabelConverter LabelConverter { get; }
    }

    public interface IHomeMenuSmallItemView : IHomeMenuBasicItemView
    {
        string NotifIcon { get; }
        double NotifIconWidthRequest { get; }
        double NotifIconHeightRequest { get; }
    }

    public interface IHomeMenuBigItemView : IHomeMenuBasicItemView
    {
        string SecondaryActionIcon { get; }
        double SecondaryActionIconWidthRequest { get; }
        double SecondaryActionIconHeightRequest { get; }

        string SecondaryActionNotifIcon { get; }
        double SecondaryActionNotifIconWidthRequest { get; }
        double SecondaryActionNotifIconHeightRequest { get; }

        string DisabledSecondaryActionIcon { get; }
        double DisabledSecondaryActionIconWidthRequest { get; } 
        double DisabledSecondaryActionIconHeightRequest { get; }

        string SecondaryActionText { get; }
    }
}
