/*
 * Registers the app's analytics trackers in the Autofac container so that pages, popups and
 * services can receive them through constructor injection. Every registration ends in
 * SingleInstance, so each tracker is created once, on its first resolve, and that one object is
 * handed to every consumer for the container's life. A tracker is exposed either under an
 * interface, so consumers must ask for that interface, or with AsSelf under its own class. Nothing
 * here runs until the module is passed to a ContainerBuilder through RegisterModule, which calls
 * Load before Build creates the container.
 */
using Autofac;
using SeldeTo.Connect.OAuth2.Pages;
using SeldeTo.DocumentScanner.Pages;
using prinevio.Sources.Model.EnrichedActualization.Upload;
using prinevio.Sources.Model.Session;
using prinevio.Sources.Pages.Agent;
using prinevio.Sources.Pages.Agent.Mail;
using prinevio.Sources.Pages.Attestations;
using prinevio.Sources.Pages.Attestations.Confirmation;
using prinevio.Sources.Pages.Attestations.List;
using prinevio.Sources.Pages.Attestations.Simple;
using prinevio.Sources.Pages.Attestations.WithHoldingTax;
using prinevio.Sources.Pages.Attestations.WithPeriod;
using prinevio.Sources.Pages.Auth.ModeSelection.ChangeModePopup;
using prinevio.Sources.Pages.Auth.ModeSelection;
using prinevio.Sources.Pages.Auth.PinCode.Create;
using prinevio.Sources.Pages.Auth.PinCode.Verify;
using prinevio.Sources.Pages.Compensation.BackToWorkSimulator.Declaration;
using prinevio.Sources.Pages.Compensation.BackToWorkSimulator.Result;
using prinevio.Sources.Pages.Compensation.Debts;
using prinevio.Sources.Pages.Compensation.Payments;
using prinevio.Sources.Pages.Compensation.Detail;
using prinevio.Sources.Pages.EnrichedActualization.LegalInformations;
using prinevio.Sources.Pages.EnrichedActualization.Steps;
using prinevio.Sources.Pages.EnrichedActualization.MyActivities;
using prinevio.Sources.Pages.EnrichedActualization.MyActivities.Edition.Activity;
using prinevio.Sources.Pages.EnrichedActualization.MyActivities.Edition.PreloadedActivity;
using prinevio.Sources.Pages.EnrichedActualization.MyActivities.Help;
using prinevio.Sources.Pages.EnrichedActualization.MyJobSearch.Categories;
using prinevio.Sources.Pages.EnrichedActualization.MyJobSearch.Questions;
using prinevio.Sources.Pages.EnrichedActualization.MyJobSearch.Details;
using prinevio.Sources.Pages.EnrichedActualization.MyJobSearch.AttributeList;
using prinevio.Sources.Pages.EnrichedActualization.MyJobSearch.AttributeEdition;
using prinevio.Sources.Pages.EnrichedActualization.MyJobSearch.AttributeContestation;
using prinevio.Sources.Pages.EnrichedActualization.MyOtherActions;
using prinevio.Sources.Pages.EnrichedActualization.SpecialSituations;
using prinevio.Sources.Pages.EnrichedActualization.Incoherences;
using prinevio.Sources.Pages.EnrichedActualization.SpecialSituations.Edition.TrainingAndInternship;
using prinevio.Sources.Pages.EnrichedActualization.SpecialSituations.Edition.SickLeave;
using prinevio.Sources.Pages.EnrichedActualization.SpecialSituations.Edition.MaternityLeave;
using prinevio.Sources.Pages.EnrichedActualization.SpecialSituations.Edition.DisabilityAndRetirement;
using prinevio.Sources.Pages.EnrichedActualization.SpecialSituations.Edition.FilledTraining;
using prinevio.Sources.Pages.EnrichedActualization.SpecialSituations.Edition.PreloadedSpecialSituation.Training;
using prinevio.Sources.Pages.EnrichedActualization.SpecialSituations.Edition.PreloadedSpecialSituation.Leave;
using prinevio.Sources.Pages.EnrichedActualization.MaintainRegistration;
using prinevio.Sources.Pages.EnrichedActualization.Summary;
using prinevio.Sources.Pages.EnrichedActualization.Confirmation;
using prinevio.Sources.Pages.EnrichedActualization.Confirmation.Attachment;
using prinevio.Sources.Pages.EnrichedActualization.ConsultationDeclaration;
using prinevio.Sources.Pages.Home;
using prinevio.Sources.Pages.Home.MenuItems.StatusUpdate;
using prinevio.Sources.Pages.Informations;
using prinevio.Sources.Pages.Informations.Cgu;
using prinevio.Sources.Pages.Informations.ReportAnIssue;
using prinevio.Sources.Pages.Login.Valteren;
using prinevio.Sources.Pages.Login.Valteren.UnmanagedUserType;
using prinevio.Sources.Pages.Login.Brasabex;
using prinevio.Sources.Pages.Mail.Filter;
using prinevio.Sources.Pages.Mail.List;
using prinevio.Sources.Pages.StatusChange.Declaration.Detail.Absence.Declaration;
using prinevio.Sources.Pages.StatusChange.Declaration.Detail.Absence.Introduction;
using prinevio.Sources.Pages.StatusChange.Declaration.Confirmation.Commons;
using prinevio.Sources.Pages.StatusChange.Declaration.Confirmation.Attachment;
using prinevio.Sources.Pages.StatusChange.List;
using prinevio.Sources.Pages.StatusChange.Declaration.Detail.RetirementDeparture;
using prinevio.Sources.Pages.StatusChange.Declaration.Detail.ReturnToWork;
using prinevio.Sources.Pages.StatusChange.Declaration.Detail.SinglePeriod;
using prinevio.Sources.Pages.StatusChange.Declaration.Summary;
using prinevio.Sources.Pages.StatusUpdate.Calendar.List;
using prinevio.Sources.Pages.StatusUpdate.Confirmation.Commons;
using prinevio.Sources.Pages.StatusUpdate.Confirmation.Attachment;
using prinevio.Sources.Pages.StatusUpdate.Detail.Date;
using prinevio.Sources.Pages.StatusUpdate.Detail.DateAndReason;
using prinevio.Sources.Pages.StatusUpdate.Detail.TimePeriod;
using prinevio.Sources.Pages.StatusUpdate.Detail.Work;
using prinevio.Sources.Pages.StatusUpdate.Detail.IS.List;
using prinevio.Sources.Pages.StatusUpdate.Detail.IS.Manage;
using prinevio.Sources.Pages.StatusUpdate.Incoherence;
using prinevio.Sources.Pages.StatusUpdate.Calendar.ManageMyCalendar;
using prinevio.Sources.Pages.StatusUpdate.Questions;
using prinevio.Sources.Pages.StatusUpdate.Summary;
using prinevio.Sources.Pages.StatusUpdate.ValidationError;
using prinevio.Sources.Pages.StatusUpdate.LegalInformation;
using prinevio.Sources.Pages.StatusUpdate;
using prinevio.Sources.Pages.StatusUpdate.Consultation;
using prinevio.Sources.Pages.StatusUpdate.Attachment;
using prinevio.Sources.Pages.Suggestions;
using prinevio.Sources.Pages.JobProfile;
using prinevio.Sources.Pages.Upload.List.Archived;
using prinevio.Sources.Pages.Upload.Confirmation;
using prinevio.Sources.Pages.Upload.DocumentTypeSelection.StatusUpdateAndStatusChange;
using prinevio.Sources.Pages.Upload.ContextSelection;
using prinevio.Sources.Pages.Upload.ContextLoading;
using prinevio.Sources.Pages.Upload.DocumentTypeSelection.AllocationRequest;
using prinevio.Sources.Pages.Upload.Detail;
using prinevio.Sources.Pages.Upload.FilePreview;
using prinevio.Sources.Pages.Upload.Introduction;
using prinevio.Sources.Pages.Upload.Preview;
using prinevio.Sources.Pages.Upload.Progress;
using prinevio.Sources.Pages.Upload.SelectionList.Components;
using prinevio.Sources.Pages.Upload.SelectionList;
using prinevio.Sources.Pages.Upload.List.Sent;
using prinevio.Sources.Pages.Upload.List;
using prinevio.Sources.Pages.Upload.List.NotificationsConsent;
using prinevio.Sources.Services.Auth.Filters;
using prinevio.Sources.Services.Media;
using prinevio.Sources.Services.Session.Popups;
using prinevio.Sources.Analytics.ComposerMail;
using prinevio.Sources.Analytics.MapExternalApp;
using prinevio.Sources.Analytics.OpenUrlInApp;
using prinevio.Sources.Analytics.PhoneCallExternalApp;
using prinevio.Sources.Analytics.PopupPdfReaderUnavailable;

namespace prinevio.Sources.Bootstrap.Modules
{
    /// <summary>
    /// Autofac Module subclass that only gathers registrations. If it is not registered with the
    /// builder, any constructor that asks for one of these trackers fails when resolved, not when
    /// the container is built.
    /// </summary>
    public class AnalyticsTrackersModule : Module
    {
        /// <summary>
        /// Runs once each time the module is registered with a builder. Registration order inside
        /// this method does not affect single resolves. If another module registers the same
        /// service, Autofac's default is that the last registration wins for a single resolve,
        /// while IEnumerable resolves return every registration.
        /// </summary>
        protected override void Load(ContainerBuilder builder)
        {
            // --- Abstraction ---
            builder.RegisterType<MapExternalAppTracker>().As<IMapExternalAppTracker>().SingleInstance();

            // --- Home Pages ---
            builder.RegisterType<AgentPageTracker>().As<IAgentPageTracker>().SingleInstance();
            // As with an interface replaces the default self-registration. The concrete
            // AgentMailPageTracker cannot be resolved by its class, so a constructor parameter
            // typed as the class instead of IAgentMailPageTracker fails to resolve.
            builder.RegisterType<AgentMailPageTracker>().As<IAgentMailPageTracker>().SingleInstance();

            // Starts a run of AsSelf registrations, where the concrete class is the injected type.
            // Renaming or moving one of these classes means updating every constructor that takes
            // it. Replacing one with a test double needs a subclass or another registration of the
            // same class.
            builder.RegisterType<AttestationsConfirmationPageTracker>().AsSelf().SingleInstance();
            // Singletons are built from the root scope, so their own constructor dependencies also
            // come from the root. A dependency registered per lifetime scope would be captured and
            // kept for the whole life of the container.
            builder.RegisterType<AttestationsListPageTracker>().AsSelf().SingleInstance();
            builder.RegisterType<AttestationsSimplePageTracker>().AsSelf().SingleInstance();
            builder.RegisterType<AttestationsWithPeriodPageTracker>().AsSelf().SingleInstance();
            // Registered as its own class like the page trackers around it. The same single
            // instance is shared by every consumer that takes an AttestationsOpenPdfTracker.
            builder.RegisterType<AttestationsOpenPdfTracker>().AsSelf().SingleInstance();
            builder.RegisterType<AttestationsWithHoldingTaxPageTracker>().AsSelf().SingleInstance();
            // Any mutable field a shared tracker keeps is seen by every page that uses it,
            // possibly from several threads. Changing one of these registrations to per-dependency
            // would give each consumer a fresh, unshared instance.
            builder.RegisterType<CompensationDebtsPageTracker>().AsSelf().SingleInstance();
            builder.RegisterType<CompensationDetailPageTracker>().AsSelf().SingleInstance();
            builder.RegisterType<CompensationPaymentsPageTracker>().AsSelf().SingleInstance();
            // Consumers of the home page tracker must depend on IHomePageTracker, because the
            // class itself is not resolvable.
            builder.RegisterType<HomePageTracker>().As<IHomePageTracker>().SingleInstance();

            // One registration exposes two services. Because SingleInstance belongs to the
            // registration, resolving IOAuth2WebConnectionPageTracker and IPeUserInfoTracker
            // returns the same object. Splitting this into two RegisterType calls would create two
            // separate instances with separate state.
            builder.RegisterType<OAuth2WebConnectionPageTracker>().As<IOAuth2WebConnectionPageTracker>().As<IPeUserInfoTracker>().SingleInstance();

            // Exposed only through IHomeStatusUpdateMenuItemPageTracker, so the menu item gets it
            // by that interface.
            builder.RegisterType<HomeStatusUpdateMenuItemPageTracker>().As<IHomeStatusUpdateMenuItemPageTracker>().SingleInstance();
            // Resolvable only as IValterenDisconnectPopupTracker, as a single instance shared by
            // whatever shows that popup.
            builder.RegisterType<ValterenDisconnectPopupTracker>().As<IValterenDisconnectPopupTracker>().SingleInstance();

            // The interface name, IInformationPageTracker, differs from the class name,
            // InformationsPageTracker. Consumers must request the interface exactly as spelled
            // here.
            builder.RegisterType<InformationsPageTracker>().As<IInformationPageTracker>().SingleInstance();
            // Injected by concrete type. The same instance is reused each time the page is opened
            // again, because the registration is a singleton.
            builder.RegisterType<CguPageTracker>().AsSelf().SingleInstance();
            builder.RegisterType<ReportAnIssuePageTracker>().AsSelf().SingleInstance();
            // Comes from the analytics namespace, not a page namespace, so any consumer can take
            // IComposerMailTracker and gets the one shared instance.
            builder.RegisterType<ComposerMailTracker>().As<IComposerMailTracker>().SingleInstance();

            // Resolved by its concrete class only. No interface is declared for it in this module.
            builder.RegisterType<LoginBrasabexPageTracker>().AsSelf().SingleInstance();

            // Each of these two user trackers is exposed under its own interface. Resolving one
            // never yields the other, even though they are registered side by side.
            builder.RegisterType<UnmanagedUsersPageTracker>().As<IUnmanagedUsersPageTracker>().SingleInstance();
            builder.RegisterType<RemovedUsersPageTracker>().As<IRemovedUsersPageTracker>().SingleInstance();

            // The mail filter and mail list trackers are separate singletons, each reachable only
            // through its interface.
            builder.RegisterType<MailFilterPageTracker>().As<IMailFilterPageTracker>().SingleInstance();
            builder.RegisterType<MailPageTracker>().As<IMailPageTracker>().SingleInstance();

            // The status change trackers below are all registered AsSelf, so their consumers
            // depend on the concrete classes.
            builder.RegisterType<StatusChangeAbsenceDeclarationPageTracker>().AsSelf().SingleInstance();
            builder.RegisterType<StatusChangeAbsenceIntroductionPageTracker>().AsSelf().SingleInstance();
            builder.RegisterType<StatusChangeConfirmationCommonsPageTracker>().AsSelf().SingleInstance();
            builder.RegisterType<StatusChangeConfirmationAttachmentPageTracker>().AsSelf().SingleInstance();
            builder.RegisterType<StatusChangeListPageTracker>().AsSelf().SingleInstance();
            builder.RegisterType<StatusChangeRetirementDepartureDeclarationPageTracker>().AsSelf().SingleInstance();
            builder.RegisterType<StatusChangeReturnToWorkDeclarationPageTracker>().AsSelf().SingleInstance();
            builder.RegisterType<StatusChangeSinglePeriodDeclarationPageTracker>().AsSelf().SingleInstance();
            builder.RegisterType<StatusChangeSummaryPageTracker>().AsSelf().SingleInstance();
            builder.RegisterType<StatusUpdateCalendarListPageTracker>().AsSelf().SingleInstance();
            // These two status update confirmation trackers differ from the AsSelf entries around
            // them: they can be resolved only through their interfaces.
            builder.RegisterType<StatusUpdateConfirmationCommonsPageTracker>().As<IStatusUpdateConfirmationCommonsPageTracker>().SingleInstance();
            builder.RegisterType<StatusUpdateConfirmationAttachmentPageTracker>().As<IStatusUpdateConfirmationAttachmentPageTracker>().SingleInstance();
            builder.RegisterType<StatusUpdateDateDetailPageTracker>().AsSelf().SingleInstance();
            builder.RegisterType<StatusUpdateDateAndReasonDetailPageTracker>().AsSelf().SingleInstance();
            builder.RegisterType<StatusUpdateTimePeriodDetailPageTracker>().AsSelf().SingleInstance();
            builder.RegisterType<StatusUpdateWorkDetailPageTracker>().AsSelf().SingleInstance();
            // Injected by class name, as with the other detail trackers in this group.
            builder.RegisterType<StatusUpdateISWorkedListDetailPageTracker>().AsSelf().SingleInstance();
            builder.RegisterType<StatusUpdateManageISWorkedPeriodPageTracker>().AsSelf().SingleInstance();
            builder.RegisterType<StatusUpdateIncoherencePageTracker>().AsSelf().SingleInstance();
            builder.RegisterType<StatusUpdateManageMyCalendarPageTracker>().AsSelf().SingleInstance();
            builder.RegisterType<StatusUpdateQuestionsPageTracker>().AsSelf().SingleInstance();
            builder.RegisterType<StatusUpdateSummaryPageTracker>().AsSelf().SingleInstance();
            builder.RegisterType<StatusUpdateValidationErrorPageTracker>().AsSelf().SingleInstance();
            builder.RegisterType<StatusUpdateLegalInformationPageTracker>().AsSelf().SingleInstance();
            // AsSelf makes only this exact class resolvable. Autofac does not also expose it under
            // a base class or interface unless that service is listed on the registration.
            builder.RegisterType<StatusUpdateBasePageTracker>().AsSelf().SingleInstance();
            builder.RegisterType<StatusUpdateConsultationPageTracker>().AsSelf().SingleInstance();
            // Closes the status update group. Each of these trackers has its own single instance.
            builder.RegisterType<StatusUpdateAttachmentPageTracker>().AsSelf().SingleInstance();

            // Starts the upload trackers, which mix AsSelf registrations with a few interface-only
            // ones.
            builder.RegisterType<UploadArchivedListPageTracker>().AsSelf().SingleInstance();
            // Interface-only, so code that needs the upload confirmation tracker must ask for
            // IUploadConfirmationPageTracker.
            builder.RegisterType<UploadConfirmationPageTracker>().As<IUploadConfirmationPageTracker>().SingleInstance();
            builder.RegisterType<UploadStatusUpdateAndChangeDocTypePageTracker>().AsSelf().SingleInstance();
            builder.RegisterType<UploadContextSelectionPageTracker>().AsSelf().SingleInstance();
            builder.RegisterType<UploadContextLoadingPageTracker>().AsSelf().SingleInstance();
            builder.RegisterType<UploadAllocationRequestDocTypePageTracker>().AsSelf().SingleInstance();
            builder.RegisterType<UploadDetailPageTracker>().AsSelf().SingleInstance();
            builder.RegisterType<UploadFilePreviewPageTracker>().AsSelf().SingleInstance();
            builder.RegisterType<UploadIntroductionPageTracker>().AsSelf().SingleInstance();
            // The preview tracker is exposed through IUploadPreviewPageTracker, while the file
            // preview tracker above is resolved by its class.
            builder.RegisterType<UploadPreviewPageTracker>().As<IUploadPreviewPageTracker>().SingleInstance();
            builder.RegisterType<UploadProgressPageTracker>().AsSelf().SingleInstance();
            // Resolved by its concrete class, like most of the upload trackers.
            builder.RegisterType<UploadSourceActionPageTracker>().AsSelf().SingleInstance();
            builder.RegisterType<UploadSelectionListPageTracker>().AsSelf().SingleInstance();
            builder.RegisterType<UploadSentListPageTracker>().AsSelf().SingleInstance();
            builder.RegisterType<UploadListPageTracker>().AsSelf().SingleInstance();
            // The notifications consent tracker is reachable only through
            // INotificationsConsentPageTracker.
            builder.RegisterType<NotificationsConsentPageTracker>().As<INotificationsConsentPageTracker>().SingleInstance();

            // The two back-to-work simulator trackers are separate singletons behind their own
            // interfaces.
            builder.RegisterType<BackToWorkSimulatorDeclarationPageTracker>().As<IBackToWorkSimulatorDeclarationPageTracker>().SingleInstance();
            builder.RegisterType<BackToWorkSimulatorResultPageTracker>().As<IBackToWorkSimulatorResultPageTracker>().SingleInstance();

            // --- Application Services ---
            builder.RegisterType<OpenUrlTracker>().AsSelf().SingleInstance();
            // Resolved by concrete type, so a consumer takes PopupPdfReaderUnavailableTracker
            // directly.
            builder.RegisterType<PopupPdfReaderUnavailableTracker>().AsSelf().SingleInstance();

            // The pin code creation and confirmation trackers are injected by class. Only the
            // verify tracker below is behind an interface.
            builder.RegisterType<CreatePinCodePageTracker>().AsSelf().SingleInstance();
            builder.RegisterType<ConfirmCreatePinCodePageTracker>().AsSelf().SingleInstance();
            // Consumers must request IVerifyPinCodePageTracker, because the concrete class is not
            // registered as itself.
            builder.RegisterType<VerifyPinCodePageTracker>().As<IVerifyPinCodePageTracker>().SingleInstance();

            // Exposed as ILocalAuthTracker. The mode selection page and its change popup trackers
            // that follow are resolved by class.
            builder.RegisterType<LocalAuthTracker>().As<ILocalAuthTracker>().SingleInstance();
            builder.RegisterType<AuthModeSelectionPageTracker>().AsSelf().SingleInstance();
            // If a tracker implements IDisposable, Autofac disposes this single instance only when
            // the container itself is disposed.
            builder.RegisterType<AuthModeChangePopupTracker>().AsSelf().SingleInstance();

            // Exposed as IDocumentScannerTracker, so consumers in another namespace can depend on
            // the interface alone.
            builder.RegisterType<DocumentScannerTracker>().As<IDocumentScannerTracker>().SingleInstance();

            // From here to the end, every tracker is registered under one interface each, so
            // consumers and tests can swap an implementation by changing only the registration.
            builder.RegisterType<DacLegalInformationsPageTracker>().As<IDacLegalInformationsPageTracker>().SingleInstance();
            builder.RegisterType<DacStepsPageTracker>().As<IDacStepsPageTracker>().SingleInstance();
            builder.RegisterType<DacMyActivitiesPageTracker>().As<IDacMyActivitiesPageTracker>().SingleInstance();
            builder.RegisterType<DacMyActivitiesPeriodPageTracker>().As<IDacMyActivitiesPeriodPageTracker>().SingleInstance();
            // Shared by every consumer of IPreloadedActivityEditionPageTracker.
            builder.RegisterType<PreloadedActivityEditionPageTracker>().As<IPreloadedActivityEditionPageTracker>().SingleInstance();
            builder.RegisterType<DacMyActivitiesHelpPageTracker>().As<IDacMyActivitiesHelpPageTracker>().SingleInstance();
            builder.RegisterType<DacMyJobSearchCategoriesPageTracker>().As<IDacMyJobSearchCategoriesPageTracker>().SingleInstance();
            builder.RegisterType<DacMyJobSearchQuestionsPageTracker>().As<IDacMyJobSearchQuestionsPageTracker>().SingleInstance();
            builder.RegisterType<DacMyJobSearchDetailsPageTracker>().As<IDacMyJobSearchDetailsPageTracker>().SingleInstance();
            builder.RegisterType<DacMyJobSearchAttributesPageTracker>().As<IDacMyJobSearchAttributesPageTracker>().SingleInstance();
            builder.RegisterType<DacMyJobSearchAttributePageTracker>().As<IDacMyJobSearchAttributePageTracker>().SingleInstance();
            // Registered under IPreloadedAttributeContestationPageTracker. Requesting the concrete
            // class would fail to resolve.
            builder.RegisterType<PreloadedAttributeContestationPageTracker>().As<IPreloadedAttributeContestationPageTracker>().SingleInstance();
            builder.RegisterType<DacMyOtherActionsPageTracker>().As<IDacMyOtherActionsPageTracker>().SingleInstance();
            builder.RegisterType<DacSpecialSituationsPageTracker>().As<IDacSpecialSituationsPageTracker>().SingleInstance();
            builder.RegisterType<DacIncoherencesPageTracker>().As<IDacIncoherencesPageTracker>().SingleInstance();
            builder.RegisterType<DacTrainingAndInternshipPageTracker>().As<IDacTrainingAndInternshipPageTracker>().SingleInstance();
            builder.RegisterType<DacSickLeavePageTracker>().As<IDacSickLeavePageTracker>().SingleInstance();
            builder.RegisterType<DacMaternityLeavePageTracker>().As<IDacMaternityLeavePageTracker>().SingleInstance();
            builder.RegisterType<DacDisabilityAndRetirementPageTracker>().As<IDacDisabilityAndRetirementPageTracker>().SingleInstance();
            builder.RegisterType<DacFilledTrainingPageTracker>().As<IDacFilledTrainingPageTracker>().SingleInstance();
            // The two preloaded special situation trackers are distinct registrations with
            // distinct instances, even though they sit under the same parent namespace.
            builder.RegisterType<DacPreloadedTrainingPageTracker>().As<IDacPreloadedTrainingPageTracker>().SingleInstance();
            builder.RegisterType<DacPreloadedLeavePageTracker>().As<IDacPreloadedLeavePageTracker>().SingleInstance();
            builder.RegisterType<DacMaintainRegistrationPageTracker>().As<IDacMaintainRegistrationPageTracker>().SingleInstance();
            builder.RegisterType<DacSummaryPageTracker>().As<IDacSummaryPageTracker>().SingleInstance();
            builder.RegisterType<DacConfirmationPageTracker>().As<IDacConfirmationPageTracker>().SingleInstance();
            builder.RegisterType<DacConfirmationAttachmentPageTracker>().As<IDacConfirmationAttachmentPageTracker>().SingleInstance();
            builder.RegisterType<DacConsultationDeclarationPageTracker>().As<IDacConsultationDeclarationPageTracker>().SingleInstance();
            // Injected through ISuggestionsPageTracker. Like every entry here, it is created
            // lazily on first use, not when the container is built.
            builder.RegisterType<SuggestionsPageTracker>().As<ISuggestionsPageTracker>().SingleInstance();
            builder.RegisterType<JobProfilePageTracker>().As<IJobProfilePageTracker>().SingleInstance();
            builder.RegisterType<AccountChoicePageTracker>().As<IAccountChoicePageTracker>().SingleInstance();
            builder.RegisterType<DacUploadAttachmentTracker>().As<IDacUploadAttachmentTracker>().SingleInstance();
            // New trackers are added by a RegisterType call here with the matching using
            // directive. Leaving out SingleInstance would give each consumer its own instance.
            builder.RegisterType<PhoneCallExternalAppTracker>().As<IPhoneCallExternalAppTracker>().SingleInstance();
        }
    }
}
