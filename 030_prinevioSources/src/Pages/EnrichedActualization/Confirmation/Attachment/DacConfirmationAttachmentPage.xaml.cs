using prinevio.Sources.Helpers.Accessibility;
using prinevio.Sources.Helpers.Extentions;
using prinevio.Sources.Helpers.Platform;
using prinevio.Sources.Pages.EnrichedActualization.Confirmation.Attachment.Tabs.App;
using prinevio.Sources.Pages.EnrichedActualization.Confirmation.Attachment.Tabs.Post;
using prinevio.Sources.Pages.EnrichedActualization.Tabs;
using prinevio.Sources.Pages.Utils;
using prinevio.Sources.Pages.Utils.Navigation;
using prinevio.Sources.Services.Accessibility;
using prinevio.Sources.Services.EnrichedActualization.Abstraction;
using prinevio.Sources.Services.JustificatoryUpload.GED;
using prinevio.Sources.Services.Navigation.DeepLinking;
using NormeZo.LoggerFacade;
using SeldeTo.Core.Component.Config;
using SeldeTo.Core.Component.Navigation;
using NormeZo.Forms.Element.Tab.Component;
using NormeZo.Forms.Extras.Pages;
using Xamarin.Forms;
using NormeZo.Forms.Extras.Navigations.NavigationService;
using prinevio.Sources.Requirements;
using SeldeTo.Analytics;

namespace prinevio.Sources.Pages.EnrichedActualization.Confirmation.Attachment
{
    /// <summary>
    /// Tabs for sending supporting documents: in the app or by post.
    /// </summary>
    public enum DacJustificatoryTab
    {
        APP,
        POST
    }
}
