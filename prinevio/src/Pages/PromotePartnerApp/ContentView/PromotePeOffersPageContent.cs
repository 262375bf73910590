/*
 * Offers variant of the promote-app page content: the same IPromoteAppPageContent members, filled
 * with its own file names, AppResources texts, color, sizes and StylesConstants button styles, all
 * as stateless getters evaluated on each read.
 */
using Xamarin.Forms;
using prinevio.Sources.Pages.Constants;
using prinevio.Sources.Res;

namespace prinevio.Sources.Pages.PromotePartnerApp.ContentView
{
    public class PromotePeOffersPageContent : IPromoteAppPageContent
    {
        public PromotePeOffersPageContent()
        {
        }

        public string AppIcon => "promote_partners_app_my_offers.png";

        public string Title => AppResources.PromotePartnerAppTitle;

        public Color TitleTextColor => UIConstants.PROMOTE_PE_OFFERS_TITLE_TEXT_COLOR;

        public string DescriptionIcon1 => "promote_partners_app_my_offers_found_jobs.png";

        public string DescriptionLabel1 => AppResources.PromotePartnerAppLabel1;

        public string DescriptionIcon2 => "promote_partners_app_my_offers_save_search.png";

        public string DescriptionLabel2 => AppResources.PromotePartnerAppLabel2;

        public string DescriptionIcon3 => "promote_partners_app_my_offers_discover.png";

        public string DescriptionLabel3 => AppResources.PromotePartnerAppLabel3;

        public Style LaterButtonStyle => StylesConstants.PE_EVENTS_BORDER_BUTTON;

        public Style DownloadButtonStyle => StylesConstants.PE_EVENTS_FILLED_BUTTON;

        /// <summary>
        /// The first description icon is fixed at 32 by 32 here instead of reading UIConstants, so
        /// changing the constants won't resize it.
        /// </summary>
        public double Icon1Width => 32.0;

        public double Icon1Height => 32.0;

        /// <summary>
        /// Icons 2 and 3 take their sizes from the PARTNER_APP_MY_OFFERS constants, while the app
        /// icon uses the PROMOTE_PE_OFFERS ones.
        /// </summary>
        public double Icon2Width => UIConstants.PARTNER_APP_MY_OFFERS_SAVE_OFFER_ICON_WIDTH;

        public double Icon2Height => UIConstants.PARTNER_APP_MY_OFFERS_SAVE_OFFER_ICON_HEIGHT;

        public double Icon3Width => UIConstants.PARTNER_APP_MY_OFFERS_FAVORITE_OFFER_ICON_WIDTH;

        public double Icon3Height => UIConstants.PARTNER_APP_MY_OFFERS_FAVORITE_OFFER_ICON_HEIGHT;

        public double AppIconWidth => UIConstants.PROMOTE_PE_OFFERS_APP_ICON_WIDTH;

        public double AppIconHeight => UIConstants.PROMOTE_PE_OFFERS_APP_ICON_HEIGHT;
    }
}
