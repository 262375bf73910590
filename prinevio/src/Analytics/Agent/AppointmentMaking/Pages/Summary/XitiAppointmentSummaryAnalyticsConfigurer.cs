/*
 * Sends the appointment summary page's analytics to AtInternet, registering in the constructor.
 * The launch, back and confirm keys map to a fixed screen tag and fixed navigation tags. The
 * reminder click key goes to OnReminderClicked, which picks one of two prebuilt click tags. The
 * initial reminder key that the FollowAnalytics configurer uses is not registered here, so only
 * user clicks on a reminder reach this provider.
 */
using SeldeTo.Analytics.Providers.AtInternet;
using prinevio.Sources.Pages.Agent.AppointmentMaking.Pages.Summary;

namespace prinevio.Sources.Analytics.Agent.AppointmentMaking.Pages.Summary
{
    public class XitiAppointmentSummaryAnalyticsConfigurer
    {
        private readonly IAtInternetFacade _atInternet;

        internal static readonly string SCREEN = Screens.Name
            ("Mon_conseiller", 
            "RDV_Conseiller", 
            "Recapitulatif_RDV");

        internal static readonly ActionTag CLICK_ON_BACK = Tags.Name
            ("Mon_conseiller",
            "RDV_Conseiller",
            "Recapitulatif_RDV",
            "Back").Navigation();

        internal static readonly ActionTag CLICK_ON_CONFIRM = Tags.Name
            ("Mon_conseiller",
            "RDV_Conseiller",
            "Recapitulatif_RDV",
            "Confirmer").Navigation();

        /// <summary>
        /// Reminder tags are built with Click(), while the back and confirm tags use Navigation(),
        /// so the two groups carry different action types.
        /// </summary>
        internal static readonly ActionTag CLICK_ON_EMAIL_REMINDER = Tags.Name
            ("Mon_conseiller",
            "RDV_Conseiller",
            "Recapitulatif_RDV",
            "Rappel_par_email").Click();

        internal static readonly ActionTag CLICK_ON_SMS_REMINDER = Tags.Name
            ("Mon_conseiller",
            "RDV_Conseiller",
            "Recapitulatif_RDV",
            "Rappel_par_SMS").Click();

        private const string SOUS_SOUS_CHAPITRE = "Recapitulatif_RDV";

        public XitiAppointmentSummaryAnalyticsConfigurer(IAtInternetFacade atInternet)
        {
            _atInternet = atInternet;

            Initialize();
        }

        private void Initialize()
        {
            _atInternet.RegisterScreen("AppointmentSummaryPageTracker.pageLaunched", SCREEN);
            _atInternet.RegisterEvent("AppointmentSummaryPageTracker.goBackClicked", CLICK_ON_BACK);
            _atInternet.RegisterEvent("AppointmentSummaryPageTracker.confirmClicked", CLICK_ON_CONFIRM);
            _atInternet.RegisterEvent<ReminderType>("AppointmentSummaryPageTracker.reminderClickedKey", OnReminderClicked);
        }

        /// <summary>
        /// Email and Sms each fire their own prebuilt tag; any other ReminderType matches no case
        /// and tags nothing.
        /// </summary>
        internal void OnReminderClicked(ReminderType reminderType)
        {
            switch (reminderType)
            {
                case ReminderType.Email:
                    _atInternet.TagAction(CLICK_ON_EMAIL_REMINDER, -1);
                    break;
                case ReminderType.Sms:
                    _atInternet.TagAction(CLICK_ON_SMS_REMINDER, -1);
                    break;
            }
        }
    }
}
