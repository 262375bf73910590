/*
 * Records a screen view for the retirement departure declaration page. The constructor stores the
 * facade and registers HandlePageLaunched, and every call to that handler tags the same screen
 * name.
 */
using SeldeTo.Analytics.Providers.Localytics;
using prinevio.Sources.Pages.StatusChange.Declaration.Detail.RetirementDeparture;

namespace prinevio.Sources.Analytics.StatusChange.Declaration.Detail.RetirementDeparture
{
    public class LocalyticsStatusChangeRetirementDepartureDeclarationAnalyticsConfigurer
    {
        /// <summary>
        /// This text is the screen name that TagScreen sends; editing it changes what gets
        /// recorded.
        /// </summary>
        public const string CHANGEMENT_SITUATION_RETRAITE_DECLARATION = @"Changement Retraite 1/3";

        private readonly ILocalyticsFacade _facade;

        public LocalyticsStatusChangeRetirementDepartureDeclarationAnalyticsConfigurer(ILocalyticsFacade facade)
        {
            _facade = facade;
            // Registration happens inside the constructor and depends on _facade already being
            // assigned; a null facade throws here.
            Initialize();
        }

        void Initialize()
        {
            _facade.RegisterScreen<StatusChangeRetirementDepartureDeclarationViewModel>("StatusChangeRetirementDepartureDeclarationPageTracker.pageLaunched", HandlePageLaunched);
        }

        public void HandlePageLaunched(StatusChangeRetirementDepartureDeclarationViewModel vm)
        {
            // Sends the tag without looking at the view model.
            _facade.TagScreen(CHANGEMENT_SITUATION_RETRAITE_DECLARATION);
        }
    }
}
