/*
 * Tags AT Internet pages for the single-period declaration screen. The constructor registers the
 * page-launch handler straight away. On each launch, the handler tags one of two page names,
 * chosen by the status change subtype.
 */
using SeldeTo.Analytics.Providers.AtInternet;
using SeldeTo.Analytics.Providers.FollowAnalytics;
using prinevio.Sources.Model.StatusChange.Data;
using prinevio.Sources.Pages.StatusChange.Declaration;
using prinevio.Sources.Pages.StatusChange.Declaration.Detail.SinglePeriod;
using static SeldeTo.Analytics.Providers.AtInternet.Screens;

namespace prinevio.Sources.Analytics.StatusChange.Declaration.Detail.SinglePeriod
{
    public class XitiStatusChangeSinglePeriodDeclarationAnalyticsConfigurer
    {
        private readonly IAtInternetFacade _facade;

        /// <summary>
        /// Built once by Screens.Name from three segments. The two names differ only in their
        /// middle segment.
        /// </summary>
        internal static readonly string CHANGEMENT_SITUATION_MALADIE_DECLARATION = Name(
            "Changement_situation",
            "Declaration_maladie",
            "Declaration");

        internal static readonly string CHANGEMENT_SITUATION_MATERNITE_DECLARATION = Name(
            "Changement_situation",
            "Declaration_maternite",
            "Declaration");

        public XitiStatusChangeSinglePeriodDeclarationAnalyticsConfigurer(IAtInternetFacade facade)
        {
            _facade = facade;
            Initialize();
        }

        private void Initialize()
        {
            _facade.RegisterScreen<StatusChangeSinglePeriodDeclarationViewModel>(
                "StatusChangeSinglePeriodDeclarationPageTracker.pageLaunched",
                HandlePageLaunched);
        }

        /// <summary>
        /// Takes the base view model type, so it accepts the registered
        /// StatusChangeSinglePeriodDeclarationViewModel. A null status change matches neither type
        /// pattern, so nothing is tagged.
        /// </summary>
        public void HandlePageLaunched(StatusChangeDeclarationViewModelBase vm)
        {
            switch (vm.StatusChange)
            {
                case SickLeaveStatusChangeData _:
                    _facade.TagPage(CHANGEMENT_SITUATION_MALADIE_DECLARATION);
                    break;
                case MaternityLeaveStatusChangeData _:
                    _facade.TagPage(CHANGEMENT_SITUATION_MATERNITE_DECLARATION);
                    break;
            }
        }
    }
}
