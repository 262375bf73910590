/*
 * Records a screen view for the single-period declaration page, which handles two kinds of status
 * change. The constructor registers HandlePageLaunched with the facade. The handler then picks the
 * tag from the runtime type of vm.StatusChange.
 */
using SeldeTo.Analytics.Providers.Localytics;
using prinevio.Sources.Model.StatusChange.Data;
using prinevio.Sources.Pages.StatusChange.Declaration.Detail.SinglePeriod;

namespace prinevio.Sources.Analytics.StatusChange.Declaration.Detail.SinglePeriod
{
    public class LocalyticsStatusChangeSinglePeriodDeclarationAnalyticsConfigurer
    {
        public const string CHANGEMENT_SITUATION_MALADIE_DECLARATION = @"Changement Maladie 1/3";
        public const string CHANGEMENT_SITUATION_MATERNITE_DECLARATION = @"Changement Maternité 1/3";

        private readonly ILocalyticsFacade _facade;

        public LocalyticsStatusChangeSinglePeriodDeclarationAnalyticsConfigurer(ILocalyticsFacade facade)
        {
            _facade = facade;
            // Must run after _facade is assigned; a null facade throws here.
            Initialize();
        }

        void Initialize()
        {
            _facade.RegisterScreen<StatusChangeSinglePeriodDeclarationViewModel>("StatusChangeSinglePeriodDeclarationPageTracker.pageLaunched", HandlePageLaunched);
        }

        /// <summary>
        /// For example, a SickLeaveStatusChangeData sends "Changement Maladie 1/3". A null
        /// StatusChange, or any other type, matches neither test, so nothing is sent. A null vm
        /// throws before either test runs.
        /// </summary>
        public void HandlePageLaunched(StatusChangeSinglePeriodDeclarationViewModel vm)
        {
            // Checked first, and the return keeps a second tag from being sent for the same call.
            if (vm.StatusChange is SickLeaveStatusChangeData)
            {
                _facade.TagScreen(CHANGEMENT_SITUATION_MALADIE_DECLARATION);
                return;
            }

            // Reached only when the sick-leave test failed.
            if (vm.StatusChange is MaternityLeaveStatusChangeData)
            {
                _facade.TagScreen(CHANGEMENT_SITUATION_MATERNITE_DECLARATION);
                return;
            }
        }
    }
}
