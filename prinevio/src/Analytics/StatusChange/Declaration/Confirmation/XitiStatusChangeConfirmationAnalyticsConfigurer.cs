/*
 * Tags the confirmation screen shown after a status-change declaration. The constructor registers
 * a page handler and two upload-button handlers with the facade under
 * StatusChangeConfirmationPageTracker keys. The page handler picks one of six confirmation page
 * names from the runtime type of the view model's StatusChange, so each kind of declaration is
 * reported as its own page. The upload buttons send the same two action tags whatever the kind of
 * declaration.
 */
using SeldeTo.Analytics.Providers.AtInternet;
using prinevio.Sources.Pages.StatusChange.Declaration.Confirmation;
using prinevio.Sources.Model.StatusChange.Data;

namespace prinevio.Sources.Analytics.StatusChange.Declaration.Confirmation
{
	public class XitiStatusChangeConfirmationAnalyticsConfigurer
	{
        /// <summary>
        /// Each page name follows "Changement_situation::&lt;declaration&gt;::Confirmation", one
        /// for each StatusChange data type checked below.
        /// </summary>
        public const string CHANGEMENT_SITUATION_ABSENCE_CONFIRMATION = "Changement_situation::Declaration_absence::Confirmation";
        public const string CHANGEMENT_SITUATION_REPRISE_CONFIRMATION = "Changement_situation::Declaration_reprise_activite::Confirmation";
		public const string CHANGEMENT_SITUATION_RETRAITE_CONFIRMATION = "Changement_situation::Declaration_depart_retraite::Confirmation";
		public const string CHANGEMENT_SITUATION_STAGE_CONFIRMATION = "Changement_situation::Declaration_entree_stage::Confirmation";
		public const string CHANGEMENT_SITUATION_MALADIE_CONFIRMATION = "Changement_situation::Declaration_maladie::Confirmation";
        public const string CHANGEMENT_SITUATION_MATERNITE_CONFIRMATION = "Changement_situation::Declaration_maternite::Confirmation";

        const string LIBELLE_CLIC_CHANGEMENT_SITUATION_UPLOAD_PLUS_TARD = "Changement_situation::Upload_justificatif::Plus_tard";
		const string LIBELLE_CLIC_CHANGEMENT_SITUATION_UPLOAD_MAINTENANT = "Changement_situation::Upload_justificatif::Maintenant";

        /// <summary>
        /// Both upload choices are Navigation actions under the
        /// "Changement_situation::Upload_justificatif::" prefix.
        /// </summary>
        public static ActionTag CLIC_CHANGEMENT_SITUATION_UPLOAD_PLUS_TARD = Tags.Name(LIBELLE_CLIC_CHANGEMENT_SITUATION_UPLOAD_PLUS_TARD).Navigation();
        public static ActionTag CLIC_CHANGEMENT_SITUATION_UPLOAD_MAINTENANT = Tags.Name(LIBELLE_CLIC_CHANGEMENT_SITUATION_UPLOAD_MAINTENANT).Navigation();

        private readonly IAtInternetFacade _facade;

		public XitiStatusChangeConfirmationAnalyticsConfigurer(IAtInternetFacade facade)
		{
			_facade = facade;
			Initialize();
		}

        void Initialize()
        {
            _facade.RegisterScreen<StatusChangeConfirmationViewModel>(StatusChangeConfirmationPageTracker.PageLaunchedKey, HandlePageLaunched);           
            _facade.RegisterEvent<StatusChangeConfirmationViewModel>(StatusChangeConfirmationPageTracker.UploadLaterButtonClickedKey, HandleUploadLaterButtonClicked);
            _facade.RegisterEvent<StatusChangeConfirmationViewModel>(StatusChangeConfirmationPageTracker.UploadNowButtonClickedKey, HandleUploadNowButtonClicked);
        }

        public void HandlePageLaunched(StatusChangeConfirmationViewModel vm)
        {
            // A null StatusChange sends no page tag.
            if(vm.StatusChange != null)
            {
                // The type checks run in order and the first match wins; because `is` also matches
                // derived types, a subclass of an earlier type would get that earlier label. Any
                // type not listed sends nothing.
                if(vm.StatusChange is AbsenceStatusChangeData)
                {
                    _facade.TagPage(CHANGEMENT_SITUATION_ABSENCE_CONFIRMATION);
                }
                else if(vm.StatusChange is ReturnToWorkStatusChangeData)
				{
                    _facade.TagPage(CHANGEMENT_SITUATION_REPRISE_CONFIRMATION);
				}
				else if(vm.StatusChange is RetirementDepartureStatusChangeData)
				{
                    _facade.TagPage(CHANGEMENT_SITUATION_RETRAITE_CONFIRMATION);
				}
				else if(vm.StatusChange is TrainingDepartureStatusChangeData)
				{
                    _facade.TagPage(CHANGEMENT_SITUATION_STAGE_CONFIRMATION);
				}
				else if(vm.StatusChange is SickLeaveStatusChangeData)
				{
                    _facade.TagPage(CHANGEMENT_SITUATION_MALADIE_CONFIRMATION);
				}
				else if(vm.StatusChange is MaternityLeaveStatusChangeData)
				{
                    _facade.TagPage(CHANGEMENT_SITUATION_MATERNITE_CONFIRMATION);
				}
            }
        }
        /// <summary>
        /// The label does not depend on the declaration type, unlike the page tag.
        /// </summary>
        public void HandleUploadLaterButtonClicked(StatusChangeConfirmationViewModel vm)
        {
            _facade.TagAction(CLIC_CHANGEMENT_SITUATION_UPLOAD_PLUS_TARD);
        }
        public void HandleUploadNowButtonClicked(StatusChangeConfirmationViewModel vm)
        {
            _facade.TagAction(CLIC_CHANGEMENT_SITUATION_UPLOAD_MAINTENANT);
        }
	}
}
