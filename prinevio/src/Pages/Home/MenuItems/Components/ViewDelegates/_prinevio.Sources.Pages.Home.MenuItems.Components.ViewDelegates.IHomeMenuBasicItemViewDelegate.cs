/*
 * Contract for the display data of a basic home menu item. It covers the title and its style,
 * icons for the normal, disabled and feature-disabled states, a notification icon, sizes,
 * accessibility names and a formatted loading message. Three text and style pairs (status,
 * information and complementary information) have setters, as does LabelConverter. The other
 * members are read-only. ResetText and the three Update methods are the operations declared for
 * refreshing those texts.
 */
using prinevio.Sources.Pages.Home.MenuItems.Configs;
using prinevio.Sources.Pages.Home.MenuItems.LabelConverter;
using Xamarin.Forms;

namespace prinevio.Sources.Pages.Home.MenuItems.Components.ViewDelegates
{
    public interface IHomeMenuBasicItemViewDelegate
    {
        string AccessibilityName { get; }
        string LoadingAccessibilityName { get; }

        string Title { get; }
        Style TitleStyle { get; }

        string Icon { get; }
        string DisabledIcon { get; }
        string FeatureDisabledIcon { get; }

        double IconWidthRequest { get; }
        double IconHeightRequest { get; }

        string StatusText { get; set; }
        Style StatusTextStyle { get; set; }

        string InformationsText { get; set; }
        Style InformationsTextStyle { get; set; }

        string InformationsComplementaryText { get; set; }
        Style InformationsComplementaryTextStyle { get; set; }

        int InformationsTextMaxLines { get; }
        int InformationsComplementaryTextMaxLines { get; }

        FormattedString LoadingMessage { get; }

        IHomeMenuItemLabelConverter LabelConverter { get; set; }

        HomeDefaultUiConstantsConfig ConstantsConfig { get; }

        Style StatusTextDisabledStyle { get; }

        Style StatusTextUnavailableStyle { get; }

        string NotifIcon { get; }

        double NotifIconWidthRequest { get; }
        double NotifIconHeightRequest { get; }

        void ResetText();
        void UpdateInformationsText();
        void UpdateStatusText();
        void UpdateInformationsComplementaryText();
        double ItemHeight { get; }
    }
}
