/*
 * Reports page views and two button clicks of the attachment confirmation page to AT Internet.
 * Screen names and action tags are built once as static values. The constructor stores the facade
 * and registers the handlers immediately, so creating an instance is enough to start tracking. On
 * page launch, the kind of status change picks which one of four screen names is tagged.
 */
using SeldeTo.Analytics.Providers.AtInternet;
using prinevio.Sources.Model.StatusChange.Data;
using prinevio.Sources.Pages.StatusChange.Declaration;
using prinevio.Sources.Pages.StatusChange.Declaration.Confirmation.Attachment;

namespace prinevio.Sources.Analytics.StatusChange.Declaration.Confirmation.Attachment
{
    public class XitiStatusChangeConfirmationAttachmentAnalyticsConfigurer
    {
        /// <summary>
        /// All four screen names share their first and last parts and differ only in the middle
        /// one, which follows the kind of declaration.
        /// </summary>
        internal static readonly string CHANGEMENT_SITUATION_REPRISE_CONFIRMATION_ATTACHMENT =
            Screens.Name("Changement_situation", "Declaration_reprise_activite", "Téléchargement");

        internal static readonly string CHANGEMENT_SITUATION_RETRAITE_CONFIRMATION_ATTACHMENT =
            Screens.Name("Changement_situation", "Declaration_depart_retraite", "Téléchargement");

        internal static readonly string CHANGEMENT_SITUATION_STAGE_CONFIRMATION_ATTACHMENT =
            Screens.Name("Changement_situation", "Declaration_entree_stage", "Téléchargement");

        internal static readonly string CHANGEMENT_SITUATION_MALADIE_CONFIRMATION_ATTACHMENT =
            Screens.Name("Changement_situation", "Declaration_maladie", "Téléchargement");

        /// <summary>
        /// Both click tags are marked as navigation actions. Unlike the screens, they do not depend
        /// on the kind of status change.
        /// </summary>
        internal static readonly ActionTag CLIC_CHANGEMENT_SITUATION_UPLOAD_PLUS_TARD =
            Tags.Name("Changement_situation", "Upload_justificatif", "Plus_tard").Navigation();

        internal static readonly ActionTag CLIC_CHANGEMENT_SITUATION_UPLOAD_MAINTENANT =
            Tags.Name("Changement_situation", "Upload_justificatif", "Maintenant").Navigation();

        private readonly IAtInternetFacade _facade;

        public XitiStatusChangeConfirmationAttachmentAnalyticsConfigurer(IAtInternetFacade facade)
        {
            _facade = facade;
            // Registration runs inside the constructor, so the facade must already be usable when
            // this object is built.
            Initialize();
        }

        private void Initialize()
        {
            // These are the same key strings the Follow configurer registers for this page. Only
            // the later and now clicks are sent here; the back click has no AT Internet tag.
            _facade.RegisterScreen<StatusChangeConfirmationAttachmentViewModel>(
                "StatusChangeConfirmationAttachmentPageTracker.pageLaunched",
                HandlePageLaunched);
            _facade.RegisterEvent("StatusChangeConfirmationAttachmentPageTracker.uploadLaterButtonClicked",
                CLIC_CHANGEMENT_SITUATION_UPLOAD_PLUS_TARD);
            _facade.RegisterEvent("StatusChangeConfirmationAttachmentPageTracker.uploadNowButtonClicked",
                CLIC_CHANGEMENT_SITUATION_UPLOAD_MAINTENANT);
        }

        /// <summary>
        /// Takes the shared declaration base view model, which exposes StatusChange. A null status
        /// change, or a subtype without a case here, tags nothing. For example, a retirement change
        /// tags the retirement screen name.
        /// </summary>
        public void HandlePageLaunched(StatusChangeDeclarationViewModelBase vm)
        {
            if (vm.StatusChange != null)
            {
                switch (vm.StatusChange)
                {
                    case ReturnToWorkStatusChangeData _:
                        _facade.TagPage(CHANGEMENT_SITUATION_REPRISE_CONFIRMATION_ATTACHMENT);
                        break;
                    case RetirementDepartureStatusChangeData _:
                        _facade.TagPage(CHANGEMENT_SITUATION_RETRAITE_CONFIRMATION_ATTACHMENT);
                        break;
                    case TrainingDepartureStatusChangeData _:
                        _facade.TagPage(CHANGEMENT_SITUATION_STAGE_CONFIRMATION_ATTACHMENT);
                        break;
                    case SickLeaveStatusChangeData _:
                        _facade.TagPage(CHANGEMENT_SITUATION_MALADIE_CONFIRMATION_ATTACHMENT);
                        break;
                }
            }
        }
    }
}
