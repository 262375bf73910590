/*
 * Sends the subject choice page's analytics to AtInternet, with all registration done in the
 * constructor. The launch and back keys map to a fixed screen and a fixed action tag. A subject
 * selection instead builds a new navigation tag at call time, and the last segment of that tag is
 * the formatted subject label.
 */
using SeldeTo.Analytics.Providers.AtInternet;
using prinevio.Sources.Analytics.Agent.AppointmentMaking.Utils;

namespace prinevio.Sources.Analytics.Agent.AppointmentMaking.Pages.Subjects
{
    public class XitiSubjectsAnalyticsConfigurer
    {
        private readonly IAtInternetFacade _atInternet;

        internal static readonly string SCREEN = Screens.Name
            ("Mon_conseiller", 
            "RDV_Conseiller", 
            "Choix_du_motif");

        internal static readonly ActionTag CLICK_ON_BACK = Tags.Name
            ("Mon_conseiller",
            "RDV_Conseiller",
            "Choix_du_motif",
            "Back").Navigation();
        
        /// <summary>
        /// Third segment of the per-selection tag; it matches the third segment of SCREEN and
        /// CLICK_ON_BACK.
        /// </summary>
        internal const string SOUS_SOUS_CHAPITRE = "Choix_du_motif";

        public XitiSubjectsAnalyticsConfigurer(IAtInternetFacade atInternet)
        {
            _atInternet = atInternet;

            Initialize();
        }

        private void Initialize()
        {
            _atInternet.RegisterScreen("SubjectsPageTracker.pageLaunched", SCREEN);
            _atInternet.RegisterEvent("SubjectsPageTracker.goBackClicked", CLICK_ON_BACK);
            _atInternet.RegisterEvent<string, string>("SubjectsPageTracker.subjectSelected", OnSubjectSelected);
        }

        internal void OnSubjectSelected(string subjectLabel, string subSubjectLabel)
        {
            // The label comes from LabelFormatUtils and not from SubjectsEvent's dash join, so the
            // two providers build their labels in separate code.
            var xitiLabel = LabelFormatUtils.FormatAndConcatLabels(subjectLabel, subSubjectLabel);

            var actionTag = Tags.Name("Mon_conseiller",
                "RDV_Conseiller",
                SOUS_SOUS_CHAPITRE, xitiLabel).Navigation();
            
            // The tag is fired here directly rather than registered, because its name depends on
            // the selected labels.
            _atInternet.TagAction(actionTag, -1);
        }
    }
}
