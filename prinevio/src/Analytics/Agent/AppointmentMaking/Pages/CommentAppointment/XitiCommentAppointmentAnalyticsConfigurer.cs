/*
 * Declares the Xiti screen and action tags for the appointment comment page and registers them
 * with the facade during construction. The screen name uses Commentaire_detail_RDV while both
 * action tags use Commentaire_RDV.
 */
using SeldeTo.Analytics.Providers.AtInternet;

namespace prinevio.Sources.Analytics.Agent.AppointmentMaking.Pages.CommentAppointment
{
    public class XitiCommentAppointmentAnalyticsConfigurer
    {
        internal static readonly string SCREEN = Screens.Name("Mon_conseiller", "RDV_Conseiller", "Commentaire_detail_RDV");
        /// <summary>
        /// Both back and validate are tagged as navigation clicks.
        /// </summary>
        internal static readonly ActionTag CLICK_ON_BACK = Tags.Name("Mon_conseiller", "RDV_Conseiller", "Commentaire_RDV", "Back").Navigation();
        internal static readonly ActionTag CLICK_ON_VALIDATE = Tags.Name("Mon_conseiller", "RDV_Conseiller", "Commentaire_RDV", "Validation_commentaire").Navigation();
        private const string SOUS_SOUS_CHAPITRE = "Commentaire_RDV";

        private readonly IAtInternetFacade _atInternet;
        
        public XitiCommentAppointmentAnalyticsConfigurer(IAtInternetFacade atInternet)
        {
            // Assigned before Initialize, which reads it for each registration.
            _atInternet = atInternet;
            Initialize();
        }

        private void Initialize()
        {
            _atInternet.RegisterScreen("CommentAppointmentPageTracker.pageLaunched", SCREEN);
            _atInternet.RegisterEvent("CommentAppointmentPageTracker.goBackClicked", CLICK_ON_BACK);
            _atInternet.RegisterEvent("CommentAppointmentPageTracker.validateClicked", CLICK_ON_VALIDATE);
        }
    }
    
    
}
