/*
 * Registers the app's page view models, some component view models and the view-model factories
 * with an Autofac ContainerBuilder, choosing for each type how it is exposed and how long its
 * instance lives. Nothing is resolved here. The choices take effect only when the built container
 * is asked for a type, or when a constructor asks for one. Most entries are singletons resolved by
 * their concrete type. Some are exposed only through an interface, and a few are built fresh on
 * each request, some of those left for their caller to dispose.
 */
using Autofac;
using prinevio.Sources.Pages.Attestations.Confirmation;
using prinevio.Sources.Pages.Attestations.List;
using prinevio.Sources.Pages.Attestations.Simple;
using prinevio.Sources.Pages.Attestations.WithHoldingTax;
using prinevio.Sources.Pages.Attestations.WithPeriod;
using prinevio.Sources.Pages.Auth.ModeSelection.ChangeModePopup;
using prinevio.Sources.Pages.Auth.ModeSelection.Fingerprint;
using prinevio.Sources.Pages.Auth.ModeSelection.PinCode;
using prinevio.Sources.Pages.Auth.PinCode.Create;
using prinevio.Sources.Pages.Auth.PinCode.Verify;
using prinevio.Sources.Pages.Compensation.BackToWorkSimulator.Declaration;
using prinevio.Sources.Pages.Compensation.BackToWorkSimulator.Result;
using prinevio.Sources.Pages.Compensation.Debts;
using prinevio.Sources.Pages.Compensation.Detail;
using prinevio.Sources.Pages.Compensation.Detail.AllocationRequest;
using prinevio.Sources.Pages.Compensation.Detail.CompensationDebtsSummary;
using prinevio.Sources.Pages.Compensation.Detail.CompensationSummary;
using prinevio.Sources.Pages.Compensation.Payments;
using prinevio.Sources.Pages.EnrichedActualization.Confirmation;
using prinevio.Sources.Pages.EnrichedActualization.Confirmation.Attachment;
using prinevio.Sources.Pages.EnrichedActualization.Confirmation.Attachment.Components.Upload;
using prinevio.Sources.Pages.EnrichedActualization.ConsultationDeclaration;
using prinevio.Sources.Pages.EnrichedActualization.Incoherences;
using prinevio.Sources.Pages.EnrichedActualization.LegalInformations;
using prinevio.Sources.Pages.EnrichedActualization.MaintainRegistration;
using prinevio.Sources.Pages.EnrichedActualization.MyActivities;
using prinevio.Sources.Pages.EnrichedActualization.MyActivities.Components.Period;
using prinevio.Sources.Pages.EnrichedActualization.MyActivities.Edition.Activity;
using prinevio.Sources.Pages.EnrichedActualization.MyActivities.Edition.PreloadedActivity;
using prinevio.Sources.Pages.EnrichedActualization.MyActivities.Help;
using prinevio.Sources.Pages.EnrichedActualization.MyJobSearch.AttributeContestation;
using prinevio.Sources.Pages.EnrichedActualization.MyJobSearch.AttributeEdition.DoubleText;
using prinevio.Sources.Pages.EnrichedActualization.MyJobSearch.AttributeEdition.Period;
using prinevio.Sources.Pages.EnrichedActualization.MyJobSearch.AttributeEdition.Text;
using prinevio.Sources.Pages.EnrichedActualization.MyJobSearch.AttributeEdition.TextPeriod;
using prinevio.Sources.Pages.EnrichedActualization.MyJobSearch.AttributeList.Checkbox;
using prinevio.Sources.Pages.EnrichedActualization.MyJobSearch.AttributeList.Checkbox.Components;
using prinevio.Sources.Pages.EnrichedActualization.MyJobSearch.AttributeList.DefaultType;
using prinevio.Sources.Pages.EnrichedActualization.MyJobSearch.AttributeList.DoubleText;
using prinevio.Sources.Pages.EnrichedActualization.MyJobSearch.AttributeList.List;
using prinevio.Sources.Pages.EnrichedActualization.MyJobSearch.AttributeList.Number;
using prinevio.Sources.Pages.EnrichedActualization.MyJobSearch.AttributeList.Period;
using prinevio.Sources.Pages.EnrichedActualization.MyJobSearch.AttributeList.Text;
using prinevio.Sources.Pages.EnrichedActualization.MyJobSearch.AttributeList.TextPeriod;
using prinevio.Sources.Pages.EnrichedActualization.MyJobSearch.Categories;
using prinevio.Sources.Pages.EnrichedActualization.MyJobSearch.Components;
using prinevio.Sources.Pages.EnrichedActualization.MyJobSearch.Details;
using prinevio.Sources.Pages.EnrichedActualization.MyJobSearch.Questions;
using prinevio.Sources.Pages.EnrichedActualization.MyOtherActions;
using prinevio.Sources.Pages.EnrichedActualization.SpecialSituations;
using prinevio.Sources.Pages.EnrichedActualization.SpecialSituations.Edition.DisabilityAndRetirement;
using prinevio.Sources.Pages.EnrichedActualization.SpecialSituations.Edition.FilledTraining;
using prinevio.Sources.Pages.EnrichedActualization.SpecialSituations.Edition.MaternityLeave;
using prinevio.Sources.Pages.EnrichedActualization.SpecialSituations.Edition.PreloadedSpecialSituation.Leave;
using prinevio.Sources.Pages.EnrichedActualization.SpecialSituations.Edition.PreloadedSpecialSituation.Training;
using prinevio.Sources.Pages.EnrichedActualization.SpecialSituations.Edition.SickLeave;
using prinevio.Sources.Pages.EnrichedActualization.SpecialSituations.Edition.TrainingAndInternship;
using prinevio.Sources.Pages.EnrichedActualization.Steps;
using prinevio.Sources.Pages.EnrichedActualization.Steps.Components;
using prinevio.Sources.Pages.EnrichedActualization.Summary;
using prinevio.Sources.Pages.EnrichedActualization.Summary.Components.MaintainRegistration;
using prinevio.Sources.Pages.EnrichedActualization.Summary.Components.MyActivities;
using prinevio.Sources.Pages.EnrichedActualization.Summary.Components.MyJobSearch;
using prinevio.Sources.Pages.EnrichedActualization.Summary.Components.MyJobSearch.Components.Attribute;
using prinevio.Sources.Pages.EnrichedActualization.Summary.Components.MyJobSearch.Components.Category;
using prinevio.Sources.Pages.EnrichedActualization.Summary.Components.MyJobSearch.Components.Detail;
using prinevio.Sources.Pages.EnrichedActualization.Summary.Components.MyJobSearch.Components.Question;
using prinevio.Sources.Pages.EnrichedActualization.Summary.Components.SpecialSituations;
using prinevio.Sources.Pages.Home;
using prinevio.Sources.Pages.Home.Candidate;
using prinevio.Sources.Pages.Home.Candidate.AppPromoteTile;
using prinevio.Sources.Pages.Home.ConnectedStatus;
using prinevio.Sources.Pages.Home.ConnectionBar;
using prinevio.Sources.Pages.Home.InformationsAndLoginHeader;
using prinevio.Sources.Pages.Home.MenuItems.Agency;
using prinevio.Sources.Pages.Home.MenuItems.Agent;
using prinevio.Sources.Pages.Home.MenuItems.Apps.ViewModels;
using prinevio.Sources.Pages.Home.MenuItems.Attestations;
using prinevio.Sources.Pages.Home.MenuItems.Compensation;
using prinevio.Sources.Pages.Home.MenuItems.Mail;
using prinevio.Sources.Pages.Home.MenuItems.StatusChange;
using prinevio.Sources.Pages.Home.MenuItems.StatusUpdate;
using prinevio.Sources.Pages.Home.MenuItems.Upload;
using prinevio.Sources.Pages.Home.MessageBar;
using prinevio.Sources.Pages.Home.RetryServiceConnectionBar;
using prinevio.Sources.Pages.Informations;
using prinevio.Sources.Pages.Informations.Cgu;
using prinevio.Sources.Pages.Informations.ReportAnIssue;
using prinevio.Sources.Pages.JobProfile;
using prinevio.Sources.Pages.Login.Valteren;
using prinevio.Sources.Pages.Login.Valteren.UnmanagedUserType;
using prinevio.Sources.Pages.Login.Brasabex;
using prinevio.Sources.Pages.Mail.Filter;
using prinevio.Sources.Pages.Mail.List;
using prinevio.Sources.Pages.Agent;
using prinevio.Sources.Pages.Agent.Mail;
using prinevio.Sources.Pages.StatusChange.Declaration.Confirmation.Attachment;
using prinevio.Sources.Pages.StatusChange.Declaration.Confirmation.Commons;
using prinevio.Sources.Pages.StatusChange.Declaration.Detail.Absence.Declaration;
using prinevio.Sources.Pages.StatusChange.Declaration.Detail.Absence.Introduction;
using prinevio.Sources.Pages.StatusChange.Declaration.Detail.ReturnToWork;
using prinevio.Sources.Pages.StatusChange.Declaration.Detail.RetirementDeparture;
using prinevio.Sources.Pages.StatusChange.Declaration.Detail.SinglePeriod;
using prinevio.Sources.Pages.StatusChange.Declaration.Summary;
using prinevio.Sources.Pages.StatusChange.List;
using prinevio.Sources.Pages.StatusUpdate.Attachment;
using prinevio.Sources.Pages.StatusUpdate.Calendar.List;
using prinevio.Sources.Pages.StatusUpdate.Calendar.ManageMyCalendar;
using prinevio.Sources.Pages.StatusUpdate.Confirmation.Attachment;
using prinevio.Sources.Pages.StatusUpdate.Confirmation.Attachment.Components;
using prinevio.Sources.Pages.StatusUpdate.Confirmation.Commons;
using prinevio.Sources.Pages.StatusUpdate.Consultation;
using prinevio.Sources.Pages.StatusUpdate.Detail.Date;
using prinevio.Sources.Pages.StatusUpdate.Detail.DateAndReason;
using prinevio.Sources.Pages.StatusUpdate.Detail.IS.List;
using prinevio.Sources.Pages.StatusUpdate.Detail.IS.Manage;
using prinevio.Sources.Pages.StatusUpdate.Detail.TimePeriod;
using prinevio.Sources.Pages.StatusUpdate.Detail.Work;
using prinevio.Sources.Pages.StatusUpdate.Incoherence;
using prinevio.Sources.Pages.StatusUpdate.LegalInformation;
using prinevio.Sources.Pages.StatusUpdate.Questions;
using prinevio.Sources.Pages.StatusUpdate.Summary;
using prinevio.Sources.Pages.StatusUpdate.ValidationError;
using prinevio.Sources.Pages.Suggestions;
using prinevio.Sources.Pages.Component;
using prinevio.Sources.Pages.Component.Blur;
using prinevio.Sources.Pages.Upload.Confirmation;
using prinevio.Sources.Pages.Upload.ContextLoading;
using prinevio.Sources.Pages.Upload.ContextSelection;
using prinevio.Sources.Pages.Upload.Detail;
using prinevio.Sources.Pages.Upload.DocumentTypeSelection.AllocationRequest;
using prinevio.Sources.Pages.Upload.DocumentTypeSelection.StatusUpdateAndStatusChange;
using prinevio.Sources.Pages.Upload.FilePreview;
using prinevio.Sources.Pages.Upload.Introduction;
using prinevio.Sources.Pages.Upload.List;
using prinevio.Sources.Pages.Upload.List.Archived;
using prinevio.Sources.Pages.Upload.List.NotificationsConsent;
using prinevio.Sources.Pages.Upload.List.Sent;
using prinevio.Sources.Pages.Upload.Preview;
using prinevio.Sources.Pages.Upload.Progress;
using prinevio.Sources.Pages.Upload.SelectionList;
using prinevio.Sources.Pages.Upload.SelectionList.Components;

namespace prinevio.Sources.Bootstrap.Modules
{
    /// <summary>
    /// Autofac module that gathers the view-model registrations so they can be added to a builder
    /// in one step, for example through RegisterModule. It has no fields and keeps no state, so its
    /// whole effect comes from what Load adds to the builder.
    /// </summary>
    public class ViewModelsModule : Module
    {
        /// <summary>
        /// Autofac calls this once when the module is registered, before the container is built.
        /// Each line adds one registration, so changing a line only changes what the built
        /// container can resolve and with which lifetime. Order between lines matters only when the
        /// same service is registered more than once, in which case the later registration becomes
        /// the default.
        /// </summary>
        protected override void Load(ContainerBuilder builder)
        {
            // Autofac's base Module.Load adds no registrations, so this call leaves the builder
            // unchanged; the registrations below are the module's entire content.
            base.Load(builder);

            // AsSelf makes each type resolvable by its own concrete class. SingleInstance makes
            // the container build it once, on first request, and then hand that same object to
            // every later request and every constructor that asks for it. Its fields therefore
            // persist while the app moves between pages, and it is disposed, if disposable, only
            // when the container is.
            builder.RegisterType<HomeViewModel>().AsSelf().SingleInstance();
            builder.RegisterType<HomeInformationsAndLoginHeaderViewModel>().AsSelf().SingleInstance();
            builder.RegisterType<RetryServiceConnectionBarViewModel>().AsSelf().SingleInstance();
            builder.RegisterType<ConnectionBarViewModel>().AsSelf().SingleInstance();
            builder.RegisterType<HomeMessageBarViewModel>().AsSelf().SingleInstance();

            // Each home menu entry is its own singleton, so two consumers that both take
            // HomeMailMenuItemViewModel, for example, see the same object, and a change made
            // through one is visible through the other.
            builder.RegisterType<HomeStatusUpdateMenuItemViewModel>().AsSelf().SingleInstance();
            builder.RegisterType<HomeAgencyMenuItemViewModel>().AsSelf().SingleInstance();
            builder.RegisterType<HomeCompensationMenuItemViewModel>().AsSelf().SingleInstance();
            builder.RegisterType<HomeAttestationsMenuItemViewModel>().AsSelf().SingleInstance();
            builder.RegisterType<HomeUploadMenuItemViewModel>().AsSelf().SingleInstance();
            builder.RegisterType<HomeStatusChangeMenuItemViewModel>().AsSelf().SingleInstance();
            builder.RegisterType<HomeMailMenuItemViewModel>().AsSelf().SingleInstance();
            builder.RegisterType<HomeAgentMenuItemViewModel>().AsSelf().SingleInstance();
            builder.RegisterType<HomeAppMenuItemMyOffersViewModel>().AsSelf().SingleInstance();
            builder.RegisterType<HomeAppMenuItemEventsViewModel>().AsSelf().SingleInstance();

            // The candidate home and its promote tile follow the same singleton pattern as the
            // connected home above. They are separate types, so they share no instance with
            // HomeViewModel unless one of them takes it in its constructor.
            builder.RegisterType<CandidateHomeViewModel>().AsSelf().SingleInstance();
            builder.RegisterType<CandidatePromoteMyOfferAppViewModel>().AsSelf().SingleInstance();

            // The Brasabex login page is a singleton resolved by its concrete type, so whatever it
            // stores during one sign-in attempt is still on it the next time it is shown.
            builder.RegisterType<LoginBrasabexViewModel>().AsSelf().SingleInstance();

            // These login follow-up pages are singletons too, so a value set during one account
            // flow stays on the object the next time the page is shown, unless the view model
            // resets it.
            builder.RegisterType<UnmanagedUsersPageViewModel>().AsSelf().SingleInstance();
            builder.RegisterType<RemovedUsersPageViewModel>().AsSelf().SingleInstance();
            builder.RegisterType<AccountChoicePageViewModel>().AsSelf().SingleInstance();

            // The information page and its Cgu sub-page are separate singletons. Each keeps its
            // own state, and neither receives the other unless it asks for it through its
            // constructor.
            builder.RegisterType<InformationsViewModel>().AsSelf().SingleInstance();
            builder.RegisterType<CguViewModel>().AsSelf().SingleInstance();

            builder.RegisterType<ReportAnIssueViewModel>().AsSelf().SingleInstance();

            // Every step of the status-update flow is a singleton. Because a step keeps its fields
            // between visits, data entered on one pass through the flow can still be there on the
            // next pass, unless the view model clears it when the flow starts again.
            builder.RegisterType<StatusUpdateQuestionsViewModel>().AsSelf().SingleInstance();
            builder.RegisterType<StatusUpdateConfirmationCommonsViewModel>().AsSelf().SingleInstance();
            builder.RegisterType<StatusUpdateConfirmationAttachmentViewModel>().AsSelf().SingleInstance();
            builder.RegisterType<StatusUpdateWorkDetailViewModel>().AsSelf().SingleInstance();
            builder.RegisterType<StatusUpdateDateAndReasonDetailViewModel>().AsSelf().SingleInstance();
            builder.RegisterType<StatusUpdateTimePeriodDetailViewModel>().AsSelf().SingleInstance();
            builder.RegisterType<StatusUpdateLegalInformationViewModel>().AsSelf().SingleInstance();
            builder.RegisterType<StatusUpdateDateDetailViewModel>().AsSelf().SingleInstance();
            builder.RegisterType<StatusUpdateISWorkedListDetailViewModel>().AsSelf().SingleInstance();
            builder.RegisterType<StatusUpdateSummaryViewModel>().AsSelf().SingleInstance();
            builder.RegisterType<StatusUpdateConsultationViewModel>().AsSelf().SingleInstance();
            builder.RegisterType<StatusUpdateAttachmentViewModel>().AsSelf().SingleInstance();
            builder.RegisterType<StatusUpdateIncoherenceViewModel>().AsSelf().SingleInstance();
            builder.RegisterType<StatusUpdateValidationErrorsViewModel>().AsSelf().SingleInstance();
            builder.RegisterType<StatusUpdateManageISWorkedPeriodViewModel>().AsSelf().SingleInstance();
            builder.RegisterType<StatusUpdateCalendarListViewModel>().AsSelf().SingleInstance();
            builder.RegisterType<StatusUpdateManageMyCalendarViewModel>().AsSelf().SingleInstance();
            builder.RegisterType<StatusUpdateUploadAttachmentViewModel>().AsSelf().SingleInstance();

            // The compensation pages, including the detail sub-sections, are singletons resolved
            // by concrete type. A detail section taken by two pages is therefore one shared
            // object, not two copies.
            builder.RegisterType<CompensationDetailViewModel>().AsSelf().SingleInstance();
            builder.RegisterType<CompensationAllocationRequestViewModel>().AsSelf().SingleInstance();
            builder.RegisterType<CompensationDebtsSummaryViewModel>().AsSelf().SingleInstance();
            builder.RegisterType<CompensationSummaryViewModel>().AsSelf().SingleInstance();
            builder.RegisterType<CompensationPaymentsViewModel>().AsSelf().SingleInstance();
            builder.RegisterType<CompensationDebtsViewModel>().AsSelf().SingleInstance();

            // The attestation list and each attestation form are singletons, so a form reopened
            // from the list comes back as the same object with whatever fields it kept.
            builder.RegisterType<AttestationsListViewModel>().AsSelf().SingleInstance();
            builder.RegisterType<AttestationsSimpleViewModel>().AsSelf().SingleInstance();
            builder.RegisterType<AttestationsWithPeriodViewModel>().AsSelf().SingleInstance();
            builder.RegisterType<AttestationsConfirmationViewModel>().AsSelf().SingleInstance();
            builder.RegisterType<AttestationsWithHoldingTaxViewModel>().AsSelf().SingleInstance();

            // The status-change list, each declaration detail page, the summary and the two
            // confirmation pages share the singleton lifetime. A constructor that takes
            // StatusChangeSummaryViewModel, for instance, always receives the same object the
            // summary page uses.
            builder.RegisterType<StatusChangeListViewModel>().AsSelf().SingleInstance();
            builder.RegisterType<StatusChangeRetirementDepartureDeclarationViewModel>().AsSelf().SingleInstance();
            builder.RegisterType<StatusChangeAbsenceDeclarationViewModel>().AsSelf().SingleInstance();
            builder.RegisterType<StatusChangeAbsenceIntroductionViewModel>().AsSelf().SingleInstance();
            builder.RegisterType<StatusChangeSinglePeriodDeclarationViewModel>().AsSelf().SingleInstance();
            builder.RegisterType<StatusChangeReturnToWorkDeclarationViewModel>().AsSelf().SingleInstance();
            builder.RegisterType<StatusChangeSummaryViewModel>().AsSelf().SingleInstance();
            builder.RegisterType<StatusChangeConfirmationCommonsViewModel>().AsSelf().SingleInstance();
            builder.RegisterType<StatusChangeConfirmationAttachmentViewModel>().AsSelf().SingleInstance();

            // The mail filter is a concrete-type singleton, while the mail page below is exposed
            // only through an interface.
            builder.RegisterType<MailFilterViewModel>().AsSelf().SingleInstance();
            // As<IMailPageViewModel> exposes this singleton only under the interface. Consumers
            // must ask for IMailPageViewModel, because this registration does not answer a request
            // for MailPageViewModel itself.
            builder.RegisterType<MailPageViewModel>().As<IMailPageViewModel>().SingleInstance();

            // The upload lists, selection, context, document-type, preview and progress pages are
            // all singletons resolved by concrete type. A page reached twice during one upload
            // gets the same object both times.
            builder.RegisterType<UploadArchivedListViewModel>().AsSelf().SingleInstance();
            builder.RegisterType<UploadSentListViewModel>().AsSelf().SingleInstance();
            builder.RegisterType<UploadListViewModel>().AsSelf().SingleInstance();
            builder.RegisterType<UploadSelectionListViewModel>().AsSelf().SingleInstance();
            builder.RegisterType<UploadConfirmationViewModel>().AsSelf().SingleInstance();
            builder.RegisterType<UploadContextSelectionViewModel>().AsSelf().SingleInstance();
            builder.RegisterType<UploadContextLoadingViewModel>().AsSelf().SingleInstance();
            builder.RegisterType<UploadStatusUpdateAndChangeDocTypeViewModel>().AsSelf().SingleInstance();
            builder.RegisterType<UploadAllocationRequestDocTypeViewModel>().AsSelf().SingleInstance();
            builder.RegisterType<UploadIntroductionViewModel>().AsSelf().SingleInstance();
            builder.RegisterType<UploadFilePreviewViewModel>().AsSelf().SingleInstance();
            builder.RegisterType<UploadDetailViewModel>().AsSelf().SingleInstance();
            builder.RegisterType<UploadSourceActionViewModel>().AsSelf().SingleInstance();
            builder.RegisterType<UploadPreviewViewModel>().AsSelf().SingleInstance();
            builder.RegisterType<UploadProgressViewModel>().AsSelf().SingleInstance();
            // Like the mail page, the notifications consent view model is reachable only as
            // INotificationsConsentViewModel, and that one instance is shared by every consumer.
            builder.RegisterType<NotificationsConsentViewModel>().As<INotificationsConsentViewModel>().SingleInstance();

            // The agent page and its mail page are independent singletons resolved by their
            // concrete types.
            builder.RegisterType<AgentViewModel>().AsSelf().SingleInstance();
            builder.RegisterType<AgentMailViewModel>().AsSelf().SingleInstance();

            // Each simulator page is a singleton exposed only through its own interface. Consumers
            // depend on IBackToWorkSimulatorDeclarationViewModel and
            // IBackToWorkSimulatorResultViewModel, not on the classes.
            builder.RegisterType<BackToWorkSimulatorDeclarationViewModel>().As<IBackToWorkSimulatorDeclarationViewModel>().SingleInstance();
            builder.RegisterType<BackToWorkSimulatorResultViewModel>().As<IBackToWorkSimulatorResultViewModel>().SingleInstance();

            // The connected status bar is one shared instance, so every view that takes it shows
            // the same object.
            builder.RegisterType<ConnectedStatusBarViewModel>().AsSelf().SingleInstance();
            // InstancePerDependency gives a new LottieViewModel on every resolve and to every
            // constructor that takes one, so two consumers never share it. A singleton that takes
            // one in its constructor keeps the instance it first received for its whole life,
            // because that singleton is built only once.
            builder.RegisterType<LottieViewModel>().AsSelf().InstancePerDependency();

            // The PIN creation, PIN confirmation and PIN verification pages are distinct
            // singletons. Whatever the creation page holds is not on the confirmation page unless
            // it is passed across, because the container gives each type its own instance.
            builder.RegisterType<CreatePinCodePageViewModel>().AsSelf().SingleInstance();
            builder.RegisterType<ConfirmCreatePinCodePageViewModel>().AsSelf().SingleInstance();
            builder.RegisterType<VerifyPinCodePageViewModel>().AsSelf().SingleInstance();
            // The fingerprint and PIN mode selection pages and the mode change popup are
            // singletons as well, so reopening the popup returns the same object with its earlier
            // fields.
            builder.RegisterType<FingerprintModeSelectionPageViewModel>().AsSelf().SingleInstance();
            builder.RegisterType<PinCodeModeSelectionPageViewModel>().AsSelf().SingleInstance();
            builder.RegisterType<AuthModeChangePopupViewModel>().AsSelf().SingleInstance();

            // The Dac legal information and steps pages are concrete-type singletons, shared by
            // everything that asks for them.
            builder.RegisterType<DacLegalInformationsViewModel>().AsSelf().SingleInstance();
            builder.RegisterType<DacStepsViewModel>().AsSelf().SingleInstance();

            // These four step view models are ExternallyOwned with no lifetime set, so Autofac's
            // default of one new instance per request applies. The container neither tracks nor
            // disposes them: whoever resolves one owns it and must dispose it if it is disposable.
            // Resolving the same type twice gives two independent objects.
            builder.RegisterType<MyActivitiesStepViewModel>().AsSelf().ExternallyOwned();
            builder.RegisterType<MyJobSearchStepViewModel>().AsSelf().ExternallyOwned();
            builder.RegisterType<SpecialSituationsStepViewModel>().AsSelf().ExternallyOwned();
            builder.RegisterType<MaintainRegistrationStepViewModel>().AsSelf().ExternallyOwned();

            // The main activities page is reachable only through IDacMyActivitiesViewModel, while
            // its period, preloaded edition and help pages are reachable by their concrete types;
            // all four are singletons.
            builder.RegisterType<DacMyActivitiesViewModel>().As<IDacMyActivitiesViewModel>().SingleInstance();
            builder.RegisterType<DacMyActivitiesPeriodViewModel>().AsSelf().SingleInstance();
            builder.RegisterType<PreloadedActivityEditionViewModel>().AsSelf().SingleInstance();
            builder.RegisterType<DacMyActivitiesHelpViewModel>().AsSelf().SingleInstance();

            // The categories page is exposed only as IDacMyJobSearchCategoriesViewModel. The
            // questions, details, every attribute list type and every attribute edition type are
            // concrete-type singletons, so each attribute kind has exactly one page object, reused
            // for every attribute of that kind.
            builder.RegisterType<DacMyJobSearchCategoriesViewModel>().As<IDacMyJobSearchCategoriesViewModel>().SingleInstance();
            builder.RegisterType<DacMyJobSearchQuestionsViewModel>().AsSelf().SingleInstance();
            builder.RegisterType<DacMyJobSearchDetailsViewModel>().AsSelf().SingleInstance();
            builder.RegisterType<DacMyJobSearchAttributesDefaultTypeViewModel>().AsSelf().SingleInstance();
            builder.RegisterType<DacMyJobSearchAttributesCheckboxViewModel>().AsSelf().SingleInstance();
            builder.RegisterType<DacMyJobSearchAttributesDoubleTextViewModel>().AsSelf().SingleInstance();
            builder.RegisterType<DacMyJobSearchAttributesNumberViewModel>().AsSelf().SingleInstance();
            builder.RegisterType<DacMyJobSearchAttributesPeriodViewModel>().AsSelf().SingleInstance();
            builder.RegisterType<DacMyJobSearchAttributesTextViewModel>().AsSelf().SingleInstance();
            builder.RegisterType<DacMyJobSearchAttributesTextPeriodViewModel>().AsSelf().SingleInstance();
            builder.RegisterType<DacMyJobSearchAttributeDoubleTextViewModel>().AsSelf().SingleInstance();
            builder.RegisterType<DacMyJobSearchAttributePeriodViewModel>().AsSelf().SingleInstance();
            builder.RegisterType<DacMyJobSearchAttributeTextViewModel>().AsSelf().SingleInstance();
            builder.RegisterType<DacMyJobSearchAttributeTextPeriodViewModel>().AsSelf().SingleInstance();
            // With no lifetime call, AttributeCheckboxViewModel gets Autofac's default of a new
            // instance per request, so each checkbox built through the container is separate.
            // Unlike the ExternallyOwned entries, the container tracks such instances when they
            // are disposable and disposes them with the lifetime scope that created them; for the
            // root container that happens only when the container itself is disposed.
            builder.RegisterType<AttributeCheckboxViewModel>().AsSelf();
            // The contestation page for a preloaded attribute is one shared instance, so it keeps
            // its fields between the attributes it is opened for.
            builder.RegisterType<PreloadedAttributeContestationPageViewModel>().AsSelf().SingleInstance();

            // The other-actions page is reachable only through IDacMyOtherActionsViewModel.
            builder.RegisterType<DacMyOtherActionsViewModel>().As<IDacMyOtherActionsViewModel>().SingleInstance();

            // The special situations page is interface-only, while the training, sick leave,
            // maternity leave and disability pages below it are concrete-type singletons.
            builder.RegisterType<DacSpecialSituationsViewModel>().As<IDacSpecialSituationsViewModel>().SingleInstance();
            builder.RegisterType<DacTrainingAndInternshipViewModel>().AsSelf().SingleInstance();
            builder.RegisterType<DacSickLeavePageViewModel>().AsSelf().SingleInstance();
            builder.RegisterType<DacMaternityLeavePageViewModel>().AsSelf().SingleInstance();
            builder.RegisterType<DacDisabilityAndRetirementPageViewModel>().AsSelf().SingleInstance();
            // The filled and preloaded situation pages are interface-only singletons, so their
            // consumers must depend on IDacFilledTrainingViewModel, IDacPreloadedTrainingViewModel
            // and IDacPreloadedLeaveViewModel rather than the classes.
            builder.RegisterType<DacFilledTrainingViewModel>().As<IDacFilledTrainingViewModel>().SingleInstance();
            builder.RegisterType<DacPreloadedTrainingViewModel>().As<IDacPreloadedTrainingViewModel>().SingleInstance();
            builder.RegisterType<DacPreloadedLeaveViewModel>().As<IDacPreloadedLeaveViewModel>().SingleInstance();

            // The maintain-registration page is one instance behind
            // IDacMaintainRegistrationViewModel.
            builder.RegisterType<DacMaintainRegistrationViewModel>().As<IDacMaintainRegistrationViewModel>().SingleInstance();

            // The summary page is one shared instance behind IDacSummaryViewModel, but the four
            // section summaries below keep the default per-request lifetime, so every resolve
            // builds a fresh section object. If the summary singleton takes them in its
            // constructor, it holds the set it got when it was first created.
            builder.RegisterType<DacSummaryViewModel>().As<IDacSummaryViewModel>().SingleInstance();
            builder.RegisterType<MyActivitiesSummaryViewModel>().AsSelf();
            builder.RegisterType<MyJobSearchSummaryViewModel>().AsSelf();
            builder.RegisterType<SpecialSituationsSummaryViewModel>().AsSelf();
            builder.RegisterType<MaintainRegistrationSummaryViewModel>().AsSelf();

            // The confirmation, attachment, consultation and incoherences pages are concrete-type
            // singletons.
            builder.RegisterType<DacConfirmationViewModel>().AsSelf().SingleInstance();
            builder.RegisterType<DacConfirmationAttachmentViewModel>().AsSelf().SingleInstance();
            // Each request builds a new upload selection view model that the container will not
            // dispose, so the caller that resolves it is responsible for disposing it if it is
            // disposable.
            builder.RegisterType<DacAttachmentUploadSelectViewModel>().AsSelf().ExternallyOwned();
            builder.RegisterType<DacConsultationDeclarationViewModel>().AsSelf().SingleInstance();
            builder.RegisterType<DacIncoherencesViewModel>().AsSelf().SingleInstance();

            // The suggestions and job profile pages are singletons resolved by concrete type.
            builder.RegisterType<SuggestionsViewModel>().AsSelf().SingleInstance();

            builder.RegisterType<JobProfileViewModel>().AsSelf().SingleInstance();

            builder.RegisterType<AccountChoicePageViewModel>().AsSelf().SingleInstance();

            // Each request builds a new blur overlay that the container does not track, so every
            // caller gets its own overlay and must dispose it itself if it is disposable.
            builder.RegisterType<PopupBlurOverlayViewModel>().AsSelf().ExternallyOwned();

            // The factories are singletons behind their interfaces. One factory object serves
            // every consumer for the container's lifetime, so any field a factory keeps is shared
            // by all the view models it builds.
            builder.RegisterType<PeriodViewModelFactory>().As<IPeriodViewModelFactory>().SingleInstance();
            builder.RegisterType<DetailCellViewModelFactory>().As<IDetailCellViewModelFactory>().SingleInstance();

            // The job-search factories follow the same rule. Consumers ask for the interfaces, and
            // the container answers every such request with the same factory object.
            builder.RegisterType<JobSearchCategoryViewModelFactory>().As<IJobSearchCategoryViewModelFactory>().SingleInstance();
            builder.RegisterType<JobSearchQuestionViewModelFactory>().As<IJobSearchQuestionViewModelFactory>().SingleInstance();
            builder.RegisterType<JobSearchDetailViewModelFactory>().As<IJobSearchDetailViewModelFactory>().SingleInstance();
            builder.RegisterType<JobSearchAttributeViewModelFactory>().As<IJobSearchAttributeViewModelFactory>().SingleInstance();
            builder.RegisterType<AttributeCellViewModelFactory>().As<IAttributeCellViewModelFactory>().SingleInstance();
            builder.RegisterType<AttributeCheckboxViewModelFactory>().As<IAttributeCheckboxViewModelFactory>().SingleInstance();
        }
     }
 }
