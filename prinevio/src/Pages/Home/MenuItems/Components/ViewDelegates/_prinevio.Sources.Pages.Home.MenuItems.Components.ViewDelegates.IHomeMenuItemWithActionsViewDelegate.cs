/*
 * Extends the basic home menu item delegate with a secondary action. That action has its own icon,
 * notification icon and disabled icon, each with a width and height, plus its own text and
 * accessibility names. The contract also adds a primary action text and style, and a flag saying
 * whether the secondary action is shown.
 */
using Xamarin.Forms;

namespace prinevio.Sources.Pages.Home.MenuItems.Components.ViewDelegates
{
    public interface IHomeMenuItemWithActionsViewDelegate : IHomeMenuBasicItemViewDelegate
    {
        string SecondaryActionIcon { get;  }
        double SecondaryActionIconWidthRequest { get;  }
        double SecondaryActionIconHeightRequest { get;  }

        string SecondaryActionNotifIcon { get; }

        double SecondaryActionNotifIconWidthRequest { get; }
        double SecondaryActionNotifIconHeightRequest { get; }

        string DisabledSecondaryActionIcon { get;  }
        double DisabledSecondaryActionIconWidthRequest { get;  }
        double DisabledSecondaryActionIconHeightRequest { get;  }

        string SecondaryActionText { get; }

        string SecondaryAccessibilityName { get; }
        string SecondaryLoadingAccessibilityName { get; }

        string ActionText { get; }
        Style ActionTextStyle { get; }

        bool IsVisibleSecondaryAction { get; }
    }
}
