/*
 * Sends AT Internet tags for the report-an-issue page. The page launch is registered as a screen
 * view. Mail clicks go to HandleMailClicked, which picks one of two click tags depending on
 * whether technical information may be sent. Registration runs from the constructor.
 */
using SeldeTo.Analytics.Providers.AtInternet;
using prinevio.Sources.Pages.Informations.ReportAnIssue;

namespace prinevio.Sources.Analytics.ReportAnIssue
{
    public class XitiReportAnIssueAnalyticsConfigurer
    {
        private readonly IAtInternetFacade _facade;

        /// <summary>
        /// Used for the action tags only; the screen name uses a different second segment.
        /// </summary>
        private const string SOUS_CHAPITRE_REPORT_AN_ISSUE = "Signalez_un_probleme";

        internal static readonly string PAGE_REPORT_AN_ISSUE = Screens.Name("Informations_MonEspace",
                                                                            "Signaler_probleme_technique");

        internal static readonly ActionTag CLIC_MAIL_AVEC_LOGS = Tags.Name("Informations_MonEspace",
                                                                           SOUS_CHAPITRE_REPORT_AN_ISSUE,
                                                                           "Signalez_un_probleme_avec_infos").Click();

        internal static readonly ActionTag CLIC_MAIL_SANS_LOGS = Tags.Name("Informations_MonEspace",
                                                                           SOUS_CHAPITRE_REPORT_AN_ISSUE,
                                                                           "Signalez_un_probleme_sans_infos").Click();

        public XitiReportAnIssueAnalyticsConfigurer(IAtInternetFacade facade)
        {
            _facade = facade;

            Initialize();
        }

        private void Initialize()
        {
            // notifications
            _facade.RegisterScreen("ReportAnIssuePageTracker.pageLaunched", PAGE_REPORT_AN_ISSUE);

            // Registered with a handler instead of a fixed tag because the tag to send depends on
            // the view model.
            _facade.RegisterEvent<ReportAnIssueViewModel>("ReportAnIssuePageTracker.mailClicked",
                                                          HandleMailClicked);
        }



        public void HandleMailClicked(ReportAnIssueViewModel vm)
        {
            // For example, with technical information allowed the avec_infos tag is sent;
            // otherwise the sans_infos tag is sent.
            if (vm.AllowSendTechnicalInformation)
            {
                _facade.TagAction(CLIC_MAIL_AVEC_LOGS);
            }
            else
            {
                _facade.TagAction(CLIC_MAIL_SANS_LOGS);
            }
        }
    }
}
