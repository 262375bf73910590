/*
 * Tabs of the justificatory choice on the confirmation attachment page; APP is the default value.
 */
using prinevio.Sources.Pages.Utils;
using NormeZo.LoggerFacade;
using SeldeTo.Core.Component.Navigation;
using Xamarin.Forms;
using NormeZo.Forms.Extras.Navigations;
using SeldeTo.Analytics;

namespace prinevio.Sources.Pages.EnrichedActualization.Confirmation.Attachment
{
    public enum DacJustificatoryTab
    {
        APP,
        POST
    }
}
