/*
 * Supplies fixed content for one promote-app page through IPromoteAppPageContent: image file
 * names, localized texts from AppResources, a title color and icon sizes from UIConstants, and
 * button styles from StylesConstants. Every member is a stateless expression-bodied getter, so
 * each read re-evaluates its resource or constant and instances can be created freely.
 */
using Xamarin.Forms;
using prinevio.Sources.Pages.Constants;
using prinevio.Sources.Res;

namespace prinevio.Sources.Pages.PromotePartnerApp.ContentView
{
    public class PromotePeEventPageContent : IPromoteAppPageContent
    {
        public PromotePeEventPageContent()
        {
        }

        /// <summary>
        /// Image members return bare file names; nothing here loads or checks them, so a renamed
        /// asset fails only where the name is consumed.
        /// </summary>
        public string AppIcon => "promote_partners_app_events.png";

        public string Title => AppResources.PromotePartnerAppPeEventTitle;

        public Color TitleTextColor => UIConstants.PROMOTE_PE_EVENT_TITLE_TEXT_COLOR;

        public string DescriptionIcon1 => "promote_partners_app_events_near.png";

        public string DescriptionLabel1 => AppResources.PromotePartnerAppPeEventLabel1;

        public string DescriptionIcon2 => "promote_partners_app_events_add_to_calendar.png";

        public string DescriptionLabel2 => AppResources.PromotePartnerAppPeEventLabel2;

        public string DescriptionIcon3 => "promote_partners_app_events_meeting.png";

        public string DescriptionLabel3 => AppResources.PromotePartnerAppPeEventLabel3;

        public Style LaterButtonStyle => StylesConstants.MY_OFFERS_BORDER_BUTTON;

        public Style DownloadButtonStyle => StylesConstants.MY_OFFERS_FILLED_BUTTON;

        /// <summary>
        /// Sizes come from the PROMOTE_PE_EVENT constants, so resizing these icons means editing
        /// UIConstants, not this class.
        /// </summary>
        public double Icon1Width => UIConstants.PROMOTE_PE_EVENT_ICON1_WIDTH;

        public double Icon1Height => UIConstants.PROMOTE_PE_EVENT_ICON1_HEIGHT;

        public double Icon2Width => UIConstants.PROMOTE_PE_EVENT_ICON2_WIDTH;

        public double Icon2Height => UIConstants.PROMOTE_PE_EVENT_ICON2_HEIGHT;

        public double Icon3Width => UIConstants.PROMOTE_PE_EVENT_ICON3_WIDTH;

        public double Icon3Height => UIConstants.PROMOTE_PE_EVENT_ICON3_HEIGHT;

        public double AppIconWidth => UIConstants.PROMOTE_PE_EVENT_APP_ICON_WIDTH;

        public double AppIconHeight => UIConstants.PROMOTE_PE_EVENT_APP_ICON_HEIGHT;
    }
}
