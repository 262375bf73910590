/*
 * Reports page views of the common confirmation page to AT Internet. Six static screen names are
 * built once, one for each kind of status change. The constructor stores the facade and registers
 * the page-launch handler straight away. Unlike the attachment configurer, this one tracks no
 * clicks.
 */
using SeldeTo.Analytics.Providers.AtInternet;
using prinevio.Sources.Model.StatusChange.Data;
using prinevio.Sources.Pages.StatusChange.Declaration;
using prinevio.Sources.Pages.StatusChange.Declaration.Confirmation.Commons;

namespace prinevio.Sources.Analytics.StatusChange.Declaration.Confirmation.Commons
{
    public class XitiStatusChangeConfirmationCommonsAnalyticsConfigurer
    {
        /// <summary>
        /// The six names share their first and last parts and differ only in the middle one, which
        /// follows the kind of declaration. Their last part is the confirmation step, not the
        /// upload step used on the attachment page.
        /// </summary>
        internal static readonly string CHANGEMENT_SITUATION_ABSENCE_CONFIRMATION =
            Screens.Name("Changement_situation", "Declaration_absence", "Confirmation");

        internal static readonly string CHANGEMENT_SITUATION_REPRISE_CONFIRMATION =
            Screens.Name("Changement_situation", "Declaration_reprise_activite", "Confirmation");

        internal static readonly string CHANGEMENT_SITUATION_RETRAITE_CONFIRMATION =
            Screens.Name("Changement_situation", "Declaration_depart_retraite", "Confirmation");

        internal static readonly string CHANGEMENT_SITUATION_STAGE_CONFIRMATION =
            Screens.Name("Changement_situation", "Declaration_entree_stage", "Confirmation");

        internal static readonly string CHANGEMENT_SITUATION_MALADIE_CONFIRMATION =
            Screens.Name("Changement_situation", "Declaration_maladie", "Confirmation");

        internal static readonly string CHANGEMENT_SITUATION_MATERNITE_CONFIRMATION =
            Screens.Name("Changement_situation", "Declaration_maternite", "Confirmation");

        private readonly IAtInternetFacade _facade;

        public XitiStatusChangeConfirmationCommonsAnalyticsConfigurer(IAtInternetFacade facade)
        {
            _facade = facade;
            // Registration happens during construction, so the facade has to be ready when this
            // object is created.
            Initialize();
        }

        private void Initialize()
        {
            // Uses the same page-launch key as the Follow configurer registers for this page.
            _facade.RegisterScreen<StatusChangeConfirmationCommonsViewModel>(
                "StatusChangeConfirmationCommonsPageTracker.pageLaunched",
                HandlePageLaunched);
        }

        /// <summary>
        /// Typed on the shared declaration base view model, which exposes StatusChange. A null
        /// status change or an unlisted subtype tags nothing. For example, a sick-leave change tags
        /// the sick-leave confirmation name.
        /// </summary>
        public void HandlePageLaunched(StatusChangeDeclarationViewModelBase vm)
        {
            if (vm.StatusChange != null)
            {
                switch (vm.StatusChange)
                {
                    case AbsenceStatusChangeData _:
                        _facade.TagPage(CHANGEMENT_SITUATION_ABSENCE_CONFIRMATION);
                        break;
                    case ReturnToWorkStatusChangeData _:
                        _facade.TagPage(CHANGEMENT_SITUATION_REPRISE_CONFIRMATION);
                        break;
                    case RetirementDepartureStatusChangeData _:
                        _facade.TagPage(CHANGEMENT_SITUATION_RETRAITE_CONFIRMATION);
                        break;
                    case TrainingDepartureStatusChangeData _:
                        _facade.TagPage(CHANGEMENT_SITUATION_STAGE_CONFIRMATION);
                        break;
                    case SickLeaveStatusChangeData _:
                        _facade.TagPage(CHANGEMENT_SITUATION_MALADIE_CONFIRMATION);
                        break;
                    case MaternityLeaveStatusChangeData _:
                        _facade.TagPage(CHANGEMENT_SITUATION_MATERNITE_CONFIRMATION);
                        break;
                }
            }
        }
    }
}
