/*
 * Declares the Xiti screen and action tags for the confirmation page and registers them with the
 * facade on construction. Page launch is bound to HandlePageLaunched rather than to a fixed screen
 * name. That handler receives the AppointmentRequest and tags the page with three extra values
 * taken from it.
 */
using System.Collections.Generic;
using SeldeTo.Analytics.Providers.AtInternet;
using prinevio.Sources.Analytics.Agent.AppointmentMaking.Utils;
using prinevio.Sources.Model.AppointmentMaking.Data;
using prinevio.Sources.Pages.Agent.AppointmentMaking.Pages.AppointmentTypeChoice;
using NormeZo.Utils.Converters;

namespace prinevio.Sources.Analytics.Agent.AppointmentMaking.Pages.Confirmation
{
    public class XitiAppointmentConfirmationAnalyticsConfigurer
    {
        internal static readonly string SCREEN = Screens.Name("Mon_conseiller", "RDV_Conseiller", "Confirmation_RDV");
        public const string SOUS_SOUS_CHAPITRE = "RDV_confirme";

        internal static readonly ActionTag CLICK_ON_BACK = Tags.Name("Mon_conseiller", "RDV_Conseiller", SOUS_SOUS_CHAPITRE,
            "Back").Navigation();
        internal static readonly ActionTag CLICK_ON_END = Tags.Name("Mon_conseiller", "RDV_Conseiller", SOUS_SOUS_CHAPITRE,
            "Terminer").Navigation();
        internal static readonly ActionTag CLICK_ON_CALENDAR = Tags.Name("Mon_conseiller", "RDV_Conseiller", SOUS_SOUS_CHAPITRE,
            "Ajouter_dans_agenda").Exit();

        private readonly IAtInternetFacade _atInternet;
        
        /// <summary>
        /// Labels for the appointment type in the page tag; HandlePageLaunched passes N/A as the
        /// fallback for a type not listed here.
        /// </summary>
        internal static readonly Mapper<AppointmentType, string> _appointmentTypeString = new Mapper<AppointmentType, string>
        {
            {AppointmentType.Agency, "Agence"},
            {AppointmentType.Phone, "Tel"},
            {AppointmentType.Visio, "Visio"},
        };

        public XitiAppointmentConfirmationAnalyticsConfigurer(IAtInternetFacade atInternet)
        {
            _atInternet = atInternet;
            Initialize();
        }

        private void Initialize()
        {
            // This generic overload takes a handler instead of a fixed screen name, so the tag can
            // include data from the AppointmentRequest.
            _atInternet.RegisterScreen<AppointmentRequest>("AppointmentConfirmationPageTracker.pageLaunched", HandlePageLaunched);
            _atInternet.RegisterEvent("AppointmentConfirmationPageTracker.goBackClicked", CLICK_ON_BACK);
            _atInternet.RegisterEvent("AppointmentConfirmationPageTracker.endClicked", CLICK_ON_END);
            _atInternet.RegisterEvent("AppointmentConfirmationPageTracker.calendarClicked", CLICK_ON_CALENDAR);
        }
        public void HandlePageLaunched(AppointmentRequest appointment)
        {
            // The values are positional: deaf-help flag, subject and sub-subject labels, then
            // appointment type. For example, DeafHelpAssistance.None with type Phone gives 0, the
            // formatted labels, then Tel; any other DeafHelpAssistance value gives 1 in the first
            // slot.
            var pageExtraParameters = new List<string>
            {
                appointment.DeafHelpAssistance == DeafHelpAssistance.None ? "0" : "1",
                LabelFormatUtils.FormatAndConcatLabels(appointment.Subject.Label, appointment.GetSubSubject().Label),
                _appointmentTypeString.ToOrDefault(appointment.Type, "N/A")
            };
            
            _atInternet.TagPage(SCREEN, pageExtraParameters);
        }
    }
    
    
}
