/*
 * Contract for the content of a partner-app promotion page. It holds the app icon, the title and
 * its color, three description icon and label pairs, explicit sizes for every icon, and the styles
 * of the later and download buttons.
 */
using System;
using Xamarin.Forms;

namespace prinevio.Sources.Pages.PromotePartnerApp.ContentView
{
    public interface IPromoteAppPageContent
    {
        string AppIcon { get; }
        String Title { get; }
        Color TitleTextColor { get; }

        String DescriptionIcon1 { get; }
        String DescriptionLabel1 { get; }

        String DescriptionIcon2 { get; }
        String DescriptionLabel2 { get; }

        String DescriptionIcon3 { get; }
        String DescriptionLabel3 { get; }

        /// <summary>
        /// The numbered sizes match DescriptionIcon1 to DescriptionIcon3 by their suffix.
        /// </summary>
        double Icon1Width { get; }
        double Icon1Height { get; }

        double Icon2Width { get; }
        double Icon2Height { get; }

        double Icon3Width { get; }
        double Icon3Height { get; }

        double AppIconWidth { get; }
        double AppIconHeight { get; }

        Style LaterButtonStyle { get; }
        Style DownloadButtonStyle { get; }
    }
}
