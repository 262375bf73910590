/*
 * Registers the appointment-details page with AT Internet: the page-launch key maps to a screen
 * name, and click keys map to fixed action tags. The constructor stores the facade and registers
 * right away, so one instance is all the wiring needed. The tag for a selected cancel reason is
 * built at call time from that reason after it is sanitized. The cancel click and
 * cancellation-ended keys have no AT Internet handler here.
 */
using System.Text.RegularExpressions;

using NormeZo.Normalization;

using SeldeTo.Analytics.Providers.AtInternet;

namespace prinevio.Sources.Analytics.Agent.AppointmentMaking.Pages.AppointmentDetails
{
    public class XitiAppointmentDetailsAnalyticsConfigurer
    {
        internal static readonly string SCREEN =
            Screens.Name("Mon_conseiller", "RDV_Conseiller", "Detail_RDV_pris");

        /// <summary>
        /// Back is a navigation tag. The itinerary, calendar and visio tags are exit tags, and the
        /// PDF tag is a download tag.
        /// </summary>
        internal static readonly ActionTag CLICK_ON_BACK =
            Tags.Name("Mon_conseiller", "RDV_Conseiller", "Back")
                .Navigation();

        internal static readonly ActionTag CLICK_ON_NAVIGATE_TO_AGENCY =
            Tags.Name("Mon_conseiller", "RDV_Conseiller", "Itineraire")
                .Exit();

        internal static readonly ActionTag CLICK_ON_ADD_APPOINTMENT_TO_CALENDAR =
            Tags.Name("Mon_conseiller", "RDV_Conseiller", "Ajouter_dans_agenda")
                .Exit();

        internal static readonly ActionTag CLICK_ON_DOWNLOAD_PDF =
            Tags.Name("Mon_conseiller", "RDV_Conseiller", "Pdf_visio")
                .Download();

        internal static readonly ActionTag CLICK_ON_OPEN_VISIO =
            Tags.Name("Mon_conseiller", "RDV_Conseiller", "Acces_visio")
                .Exit();

        /// <summary>
        /// Filled with the sanitized cancel reason to make the last label segment.
        /// </summary>
        internal const string CLICK_ON_CANCEL_APPOINTMENT_LABEL_FORMAT = "Annuler_RDV_{0}";

        private readonly IAtInternetFacade _atInternet;

        public XitiAppointmentDetailsAnalyticsConfigurer(IAtInternetFacade atInternet)
        {
            _atInternet = atInternet;

            Initialize();
        }

        private void Initialize()
        {
            _atInternet.RegisterScreen("AppointmentDetailsPageTracker.pageLaunched", SCREEN);
            _atInternet.RegisterEvent("AppointmentDetailsPageTracker.goBackClicked",
                CLICK_ON_BACK);
            _atInternet.RegisterEvent(
                "AppointmentDetailsPageTracker.navigateToAgencyClicked",
                CLICK_ON_NAVIGATE_TO_AGENCY);
            _atInternet.RegisterEvent(
                "AppointmentDetailsPageTracker.addAppointmentToCalendarClicked",
                CLICK_ON_ADD_APPOINTMENT_TO_CALENDAR);
            _atInternet.RegisterEvent("AppointmentDetailsPageTracker.downloadPdfClicked",
                CLICK_ON_DOWNLOAD_PDF);
            _atInternet.RegisterEvent(
                "AppointmentDetailsPageTracker.openVisioClicked",
                CLICK_ON_OPEN_VISIO);
            _atInternet.RegisterEvent<string>(
                "AppointmentDetailsPageTracker.selectedAppointmentCancelReason",
                HandleCancelAppointment);
        }

        /// <summary>
        /// Builds a new navigation tag for each selected reason. The sanitized reason goes into the
        /// label format, and TagAction is called at once with -1.
        /// </summary>
        internal void HandleCancelAppointment(string cancelReason)
        {
            var sanitizedCancelReason = SanitizeTag(cancelReason);

            var actionTag = 
                Tags.Name(
                        "Mon_conseiller", "RDV_Conseiller",
                        string.Format(CLICK_ON_CANCEL_APPOINTMENT_LABEL_FORMAT, sanitizedCancelReason))
                    .Navigation();

            _atInternet.TagAction(actionTag, -1);
        }

        /// <summary>
        /// After removing diacritics, the regex replaces any character that is not a word
        /// character, '.', '/', '_', '~' or '-' with '_'. For example, a space in the normalized
        /// reason becomes '_'.
        /// </summary>
        private string SanitizeTag(string tag)
        {
            return Regex.Replace(tag.NormalizeWithoutDiacritics(), "[^\\w./_~-]", "_");
        }
    }
}
