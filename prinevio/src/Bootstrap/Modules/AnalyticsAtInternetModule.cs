/*
 * Wires the app's Xiti analytics into Autofac. Load first adds the AtInternetModule from
 * SeldeTo.Analytics.Autofac, configured with a proxy name and with site and subdomain values from
 * EnvironmentConstants. It then passes a long list of configurer types through one private helper,
 * which makes each a singleton that the container builds by itself. Last, it registers
 * XitiSessionDecorator as a startable singleton. The class holds no state beyond its proxy-name
 * constant. All wiring happens inside one Load call, so the configurers exist as soon as the
 * container is built, not when something first asks for them.
 */
using Autofac;
using prinevio.Sources.Analytics.Agent;
using prinevio.Sources.Analytics.Agent.Mail;
using prinevio.Sources.Analytics.Attestations.Confirmation;
using prinevio.Sources.Analytics.Attestations.List;
using prinevio.Sources.Analytics.Attestations.Simple;
using prinevio.Sources.Analytics.Attestations.WithPeriod;
using prinevio.Sources.Analytics.Attestations.WithHoldingTax;
using prinevio.Sources.Analytics.Auth.AuthModeSelection;
using prinevio.Sources.Analytics.Auth.PinCode;
using prinevio.Sources.Analytics.Compensation;
using prinevio.Sources.Analytics.Compensation.BackToWorkSimulator.Declaration;
using prinevio.Sources.Analytics.Compensation.BackToWorkSimulator.Result;
using prinevio.Sources.Analytics.Compensation.Debts;
using prinevio.Sources.Analytics.Compensation.Payments;
using prinevio.Sources.Analytics.EnrichedActualization.Attachment;
using prinevio.Sources.Analytics.EnrichedActualization.Confirmation;
using prinevio.Sources.Analytics.EnrichedActualization.ConsultationDeclaration;
using prinevio.Sources.Analytics.EnrichedActualization.Incoherences;
using prinevio.Sources.Analytics.EnrichedActualization.LegalInformations;
using prinevio.Sources.Analytics.EnrichedActualization.MaintainRegistration;
using prinevio.Sources.Analytics.EnrichedActualization.MyActivities;
using prinevio.Sources.Analytics.EnrichedActualization.MyActivities.Edition.Activity;
using prinevio.Sources.Analytics.EnrichedActualization.MyActivities.Edition.PreloadedActivity;
using prinevio.Sources.Analytics.EnrichedActualization.MyActivities.Help;
using prinevio.Sources.Analytics.EnrichedActualization.MyJobSearch.Details;
using prinevio.Sources.Analytics.EnrichedActualization.MyJobSearch.AttributeContestation;
using prinevio.Sources.Analytics.EnrichedActualization.MyOtherActions;
using prinevio.Sources.Analytics.EnrichedActualization.SpecialSituations;
using prinevio.Sources.Analytics.EnrichedActualization.SpecialSituations.Edition.DisabilityAndRetirement;
using prinevio.Sources.Analytics.EnrichedActualization.SpecialSituations.Edition.FilledTraining;
using prinevio.Sources.Analytics.EnrichedActualization.SpecialSituations.Edition.SickAndBirthLeave;
using prinevio.Sources.Analytics.EnrichedActualization.SpecialSituations.Edition.TrainingAndInternship;
using prinevio.Sources.Analytics.EnrichedActualization.MyJobSearch.AttributeEdition;
using prinevio.Sources.Analytics.EnrichedActualization.MyJobSearch.Categories;
using prinevio.Sources.Analytics.EnrichedActualization.MyJobSearch.Questions;
using prinevio.Sources.Analytics.EnrichedActualization.MyJobSearch.AttributeList;
using prinevio.Sources.Analytics.EnrichedActualization.Steps;
using prinevio.Sources.Analytics.EnrichedActualization.Summary;
using prinevio.Sources.Analytics.Home;
using prinevio.Sources.Analytics.Informations;
using prinevio.Sources.Analytics.JobProfile;
using prinevio.Sources.Analytics.Informations.Cgu;
using prinevio.Sources.Analytics.Login.Valteren;
using prinevio.Sources.Analytics.Login.Valteren.UnmanagedUserType;
using prinevio.Sources.Analytics.Login.Brasabex;
using prinevio.Sources.Analytics.Mail.Detail;
using prinevio.Sources.Analytics.Mail.Filter;
using prinevio.Sources.Analytics.Mail.List;
using prinevio.Sources.Analytics.OnBoarding.Update;
using prinevio.Sources.Analytics.PopupPdfReaderUnavailable;
using prinevio.Sources.Analytics.ReportAnIssue;
using prinevio.Sources.Analytics.Session;
using prinevio.Sources.Analytics.StatusChange.Declaration.Confirmation.Attachment;
using prinevio.Sources.Analytics.StatusChange.Declaration.Confirmation.Commons;
using prinevio.Sources.Analytics.StatusChange.Declaration.Detail.Absence.Declaration;
using prinevio.Sources.Analytics.StatusChange.Declaration.Detail.Absence.Introduction;
using prinevio.Sources.Analytics.StatusChange.Declaration.Detail.RetirementDeparture;
using prinevio.Sources.Analytics.StatusChange.Declaration.Detail.ReturnToWork;
using prinevio.Sources.Analytics.StatusChange.Declaration.Detail.SinglePeriod;
using prinevio.Sources.Analytics.StatusChange.Declaration.Summary;
using prinevio.Sources.Analytics.StatusChange.List;
using prinevio.Sources.Analytics.StatusUpdate;
using prinevio.Sources.Analytics.StatusUpdate.Attachment;
using prinevio.Sources.Analytics.StatusUpdate.Calendar.List;
using prinevio.Sources.Analytics.StatusUpdate.Calendar.ManageMyCalendar;
using prinevio.Sources.Analytics.StatusUpdate.Confirmation.Attachment;
using prinevio.Sources.Analytics.StatusUpdate.Confirmation.Commons;
using prinevio.Sources.Analytics.StatusUpdate.Consultation;
using prinevio.Sources.Analytics.StatusUpdate.Detail.Date;
using prinevio.Sources.Analytics.StatusUpdate.Detail.DateAndReason;
using prinevio.Sources.Analytics.StatusUpdate.Detail.IS.List;
using prinevio.Sources.Analytics.StatusUpdate.Detail.IS.Manage;
using prinevio.Sources.Analytics.StatusUpdate.Detail.TimePeriod;
using prinevio.Sources.Analytics.StatusUpdate.Detail.Work;
using prinevio.Sources.Analytics.StatusUpdate.Incoherence;
using prinevio.Sources.Analytics.StatusUpdate.Questions;
using prinevio.Sources.Analytics.StatusUpdate.Summary;
using prinevio.Sources.Analytics.StatusUpdate.ValidationError;
using prinevio.Sources.Analytics.StatusUpdate.LegalInformation;
using prinevio.Sources.Analytics.Suggestions;
using prinevio.Sources.Analytics.Upload.Confirmation;
using prinevio.Sources.Analytics.Upload.ContextLoading;
using prinevio.Sources.Analytics.Upload.ContextSelection;
using prinevio.Sources.Analytics.Upload.DocumentScanner;
using prinevio.Sources.Analytics.Upload.DocumentTypeSelection.AllocationRequest;
using prinevio.Sources.Analytics.Upload.DocumentTypeSelection.StatusUpdateAndStatusChange;
using prinevio.Sources.Analytics.Upload.Detail;
using prinevio.Sources.Analytics.Upload.FilePreview;
using prinevio.Sources.Analytics.Upload.Introduction;
using prinevio.Sources.Analytics.Upload.List.Archived;
using prinevio.Sources.Analytics.Upload.List.NotificationsConsent;
using prinevio.Sources.Analytics.Upload.List.Sent;
using prinevio.Sources.Analytics.Upload.Preview;
using prinevio.Sources.Analytics.Upload.Progress;
using prinevio.Sources.Analytics.Upload.SelectionList;
using prinevio.Sources.Analytics.Upload.SelectionList.Components;
using Autofac.Core;
using SeldeTo.Analytics.Autofac;
using prinevio.Configuration.Sources.Constants;
using prinevio.Sources.Utils;

namespace prinevio.Sources.Bootstrap.Modules
{
    /// <summary>
    /// Autofac module. Adding it to a ContainerBuilder with RegisterModule makes Autofac call Load,
    /// and Load is the only place this class makes registrations.
    /// </summary>
    public class AnalyticsAtInternetModule : Module
    {
        /// <summary>
        /// Handed to the external module as its ProxyName and used nowhere else in this class.
        /// Changing the value changes only what that module receives. Because it is private, other
        /// code cannot read it from here.
        /// </summary>
        private const string XITI_CONFIGURER_NAME = "xitiConfigurableAnalyticsProxy";

        /// <summary>
        /// Runs for each ContainerBuilder the module is added to. Adding it to two builders repeats
        /// every registration in each, so each container gets its own set of singletons.
        /// </summary>
        protected override void Load(ContainerBuilder builder)
        {
            // The object initializer fills all eight properties before the instance reaches
            // RegisterModule. SilentError copies EnvHelper.IsStagingEnv as it stands when Load
            // runs, so a later change to that flag does not reach this registration. Secure and
            // LogEnabled are fixed to true in every environment, while the subdomains and site ids
            // come from EnvironmentConstants.
            builder.RegisterModule(new AtInternetModule
            {
                ProxyName = XITI_CONFIGURER_NAME,
                Secure = true,
                Subdomain = EnvironmentConstants.XITI_SUBDOMAIN,
                SecureSubdomain = EnvironmentConstants.XITI_SECURE_SUBDOMAIN,
                SiteId = EnvironmentConstants.XITI_SITE_ID,
                SubSiteId = EnvironmentConstants.XITI_SUB_SITE_ID,
                LogEnabled = true,
                SilentError = EnvHelper.IsStagingEnv
            });
            // From here each configurer goes through RegisterConfigurer, so each becomes a
            // singleton that Autofac creates while building the container, even when no other
            // component asks for it. If a configurer has a constructor dependency the container
            // cannot satisfy, the build itself fails rather than some later resolve.
            RegisterConfigurer<XitiAgentAnalyticsConfigurer>(builder);
            RegisterConfigurer<XitiAgentMailAnalyticsConfigurer>(builder);
            RegisterConfigurer<XitiAttestationsConfirmationAnalyticsConfigurer>(builder);
            RegisterConfigurer<XitiAttestationsListAnalyticsConfigurer>(builder);
            RegisterConfigurer<XitiAttestationsSimpleAnalyticsConfigurer>(builder);
            RegisterConfigurer<XitiAttestationsWithPeriodAnalyticsConfigurer>(builder);
            RegisterConfigurer<XitiAttestationsWithHoldingTaxAnalyticsConfigurer>(builder);
            RegisterConfigurer<XitiCompensationAnalyticsConfigurer>(builder);
            RegisterConfigurer<XitiCompensationDebtsAnalyticsConfigurer>(builder);
            RegisterConfigurer<XitiCompensationPaymentsAnalyticsConfigurer>(builder);
            RegisterConfigurer<XitiHomeAnalyticsConfigurer>(builder);
            // The full namespace is spelled out here even though the same namespace is also
            // imported. Both forms name the same type, and the long form keeps resolving to this
            // class even if another imported namespace later adds a type with the same short name.
            RegisterConfigurer<prinevio.Sources.Analytics.Informations.XitiInformationsAnalyticsConfigurer>(builder);
            RegisterConfigurer<XitiCguAnalyticsConfigurer>(builder);
            // Qualified the same way as the Informations configurer above; the ReportAnIssue
            // namespace is imported as well, so either spelling reaches this type today.
            RegisterConfigurer<prinevio.Sources.Analytics.ReportAnIssue.XitiReportAnIssueAnalyticsConfigurer>(builder);
            RegisterConfigurer<XitiLoginBrasabexAnalyticsConfigurer>(builder);
            RegisterConfigurer<XitiLoginValterenAnalyticsConfigurer>(builder);
            RegisterConfigurer<XitiMailFilterAnalyticsConfigurer>(builder);
            RegisterConfigurer<XitiMailListAnalyticsConfigurer>(builder);
            RegisterConfigurer<XitiMailDetailAnalyticsConfigurer>(builder);
            RegisterConfigurer<XitiOnBoardingUpdateAnalyticsConfigurer>(builder);
            RegisterConfigurer<XitiStatusChangeAbsenceDeclarationAnalyticsConfigurer>(builder);
            RegisterConfigurer<XitiStatusChangeAbsenceIntroductionAnalyticsConfigurer>(builder);
            RegisterConfigurer<XitiStatusChangeConfirmationCommonsAnalyticsConfigurer>(builder);
            RegisterConfigurer<XitiStatusChangeConfirmationAttachmentAnalyticsConfigurer>(builder);
            RegisterConfigurer<XitiStatusChangeListAnalyticsConfigurer>(builder);
            RegisterConfigurer<XitiStatusChangeRetirementDepartureDeclarationAnalyticsConfigurer>(builder);
            RegisterConfigurer<XitiStatusChangeReturnToWorkDeclarationAnalyticsConfigurer>(builder);
            RegisterConfigurer<XitiStatusChangeSinglePeriodDeclarationAnalyticsConfigurer>(builder);
            RegisterConfigurer<XitiStatusChangeSummaryAnalyticsConfigurer>(builder);
            RegisterConfigurer<XitiStatusUpdateCalendarListAnalyticsConfigurer>(builder);
            RegisterConfigurer<XitiStatusUpdateConfirmationCommonsAnalyticsConfigurer>(builder);
            RegisterConfigurer<XitiStatusUpdateConfirmationAttachmentAnalyticsConfigurer>(builder);
            RegisterConfigurer<XitiStatusUpdateDateDetailAnalyticsConfigurer>(builder);
            RegisterConfigurer<XitiStatusUpdateDateAndReasonDetailAnalyticsConfigurer>(builder);
            RegisterConfigurer<XitiStatusUpdateTimePeriodDetailAnalyticsConfigurer>(builder);
            RegisterConfigurer<XitiStatusUpdateWorkDetailAnalyticsConfigurer>(builder);
            RegisterConfigurer<XitiStatusUpdateISWorkedListDetailAnalyticsConfigurer>(builder);
            RegisterConfigurer<XitiStatusUpdateManageISWorkedPeriodAnalyticsConfigurer>(builder);
            RegisterConfigurer<XitiStatusUpdateIncoherenceAnalyticsConfigurer>(builder);
            RegisterConfigurer<XitiStatusUpdateManageMyCalendarAnalyticsConfigurer>(builder);
            RegisterConfigurer<XitiStatusUpdateQuestionsAnalyticsConfigurer>(builder);
            RegisterConfigurer<XitiStatusUpdateSummaryAnalyticsConfigurer>(builder);
            RegisterConfigurer<XitiStatusUpdateValidationErrorAnalyticsConfigurer>(builder);
            RegisterConfigurer<XitiStatusUpdateLegalInformationAnalyticsConfigurer>(builder);
            // Like every type passed to the helper, this one is exposed only as its own class. A
            // component that asks for a base class or an interface of any configurer gets nothing
            // from these registrations.
            RegisterConfigurer<XitiStatusUpdateBaseAnalyticsConfigurer>(builder);
            RegisterConfigurer<XitiUploadArchivedListAnalyticsConfigurer>(builder);
            RegisterConfigurer<XitiUploadConfirmationAnalyticsConfigurer>(builder);
            RegisterConfigurer<XitiUploadContextSelectionAnalyticsConfigurer>(builder);
            RegisterConfigurer<XitiUploadContextLoadingAnalyticsConfigurer>(builder);
            RegisterConfigurer<XitiUploadStatusUpdateAndChangeDocTypeAnalyticsConfigurer>(builder);
            // Qualified because the StatusUpdateAndStatusChange and AllocationRequest document
            // type namespaces are both imported. The partial path resolves relative to the
            // enclosing prinevio.Sources namespace.
            RegisterConfigurer<Analytics.Upload.DocumentTypeSelection.AllocationRequest.XitiUploadAllocationRequestDocTypeAnalyticsConfigurer>(builder);
            RegisterConfigurer<XitiUploadDetailAnalyticsConfigurer>(builder);
            RegisterConfigurer<XitiUploadFilePreviewAnalyticsConfigurer>(builder);
            RegisterConfigurer<XitiUploadIntroductionAnalyticsConfigurer>(builder);
            RegisterConfigurer<XitiUploadPreviewAnalyticsConfigurer>(builder);
            RegisterConfigurer<XitiUploadProgressAnalyticsConfigurer>(builder);
            RegisterConfigurer<XitiUploadSourceActionAnalyticsConfigurer>(builder);
            RegisterConfigurer<XitiUploadSelectionListAnalyticsConfigurer>(builder);
            RegisterConfigurer<XitiUploadSentListAnalyticsConfigurer>(builder);
            RegisterConfigurer<XitiNotificationsConsentAnalyticsConfigurer>(builder);
            RegisterConfigurer<XitiStatusUpdateConsultationAnalyticsConfigurer>(builder);
            RegisterConfigurer<XitiStatusUpdateAttachmentAnalyticsConfigurer>(builder);
            RegisterConfigurer<XitiBackToWorkSimulatorDeclarationAnalyticsConfigurer>(builder);
            RegisterConfigurer<XitiBackToWorkSimulatorResultAnalyticsConfigurer>(builder);
            RegisterConfigurer<XitiPopupPdfReaderUnavailableConfigurer>(builder);
            RegisterConfigurer<XitiRegisterIncitationAnalyticsConfigurer>(builder);
            RegisterConfigurer<XitiUnmanagedUsersConfigurer>(builder);
            RegisterConfigurer<XitiConfirmPinCodeConfigurer>(builder);
            RegisterConfigurer<XitiCreatePinCodeConfigurer>(builder);
            RegisterConfigurer<XitiVerifyPinCodeConfigurer>(builder);
            RegisterConfigurer<XitiAuthModeSelectionConfigurer>(builder);
            RegisterConfigurer<XitiUploadDocumentScannerAnalyticsConfigurer>(builder);
            // Adding the same type a second time anywhere in this list would create a second,
            // separate registration with its own singleton. Both registrations would be
            // auto-activated, so the constructor would run twice.
            RegisterConfigurer<XitiDacLegalInformationsConfigurer>(builder);
            RegisterConfigurer<XitiDacStepsConfigurer>(builder);
            RegisterConfigurer<XitiDacMyActivitiesConfigurer>(builder);
            RegisterConfigurer<XitiDacMyActivitiesPeriodConfigurer>(builder);
            RegisterConfigurer<XitiPreloadedActivityEditionConfigurer>(builder);
            RegisterConfigurer<XitiDacMyActivitiesHelpConfigurer>(builder);
            RegisterConfigurer<XitiDacMyJobSearchCategoriesConfigurer>(builder);
            RegisterConfigurer<XitiDacMyJobSearchQuestionsConfigurer>(builder);
            RegisterConfigurer<XitiDacMyJobSearchDetailsConfigurer>(builder);
            RegisterConfigurer<XitiDacMyJobSearchAttributeListConfigurer>(builder);
            RegisterConfigurer<XitiDacMyJobSearchAttributeEditionConfigurer>(builder);
            RegisterConfigurer<XitiDacMyJobSearchAttributeContestationConfigurer>(builder);
            RegisterConfigurer<XitiDacMyOtherActionsConfigurer>(builder);
            RegisterConfigurer<XitiDacSpecialSituationsConfigurer>(builder);
            RegisterConfigurer<XitiDacIncoherencesConfigurer>(builder);
            RegisterConfigurer<XitiDacTrainingAndInternshipConfigurer>(builder);
            RegisterConfigurer<XitiDacSickAndBirthLeaveConfigurer>(builder);
            RegisterConfigurer<XitiDacDisabilityAndRetirementConfigurer>(builder);
            RegisterConfigurer<XitiDacFilledTrainingConfigurer>(builder);
            RegisterConfigurer<XitiDacMaintainRegistrationConfigurer>(builder);
            RegisterConfigurer<XitiDacSummaryConfigurer>(builder);
            RegisterConfigurer<XitiDacConfirmationConfigurer>(builder);
            RegisterConfigurer<XitiDacAttachmentConfigurer>(builder);
            RegisterConfigurer<XitiDacConsultationDeclarationConfigurer>(builder);
            RegisterConfigurer<XitiSuggestionsConfigurer>(builder);
            RegisterConfigurer<XitiJobProfileConfigurer>(builder);
            // Carries a different name prefix from the rest but goes through the same helper, so
            // it gets the same singleton and auto-activation treatment.
            RegisterConfigurer<AtInternetAccountChoiceAnalyticsConfigurer>(builder);

            // Registered directly rather than through the helper. As<IStartable> makes Autofac
            // call its Start method once the container is built, and AsSelf lets other components
            // inject it. SingleInstance is what makes those two the same object. Without it, an
            // injected XitiSessionDecorator would be a fresh instance whose Start was never
            // called. The type must implement IStartable, or Autofac rejects the registration.
            builder.RegisterType<XitiSessionDecorator>().AsSelf().As<IStartable>().SingleInstance();
        }

        /// <summary>
        /// T has no constraint, so a type the container cannot build is caught by auto-activation
        /// at container build, not by the compiler. Each call adds a new registration and does not
        /// replace an earlier one for the same type.
        /// </summary>
        private void RegisterConfigurer<T>(ContainerBuilder builder)
        {
            // SingleInstance keeps one instance per container, and AutoActivate resolves the type
            // once during Build, which creates that shared instance at that moment. Without
            // AutoActivate, creation would wait until something resolves the type. A configurer
            // that nothing depends on would then never be created by this module.
            builder.RegisterType<T>().AsSelf().SingleInstance().AutoActivate();
        }

    }

}
