/*
 * Registers the external analytics module and a long list of screen-level analytics configurers
 * into an Autofac container so that each configurer exists as one shared instance created when the
 * container is built, without any caller needing to resolve it. Load first adds the analytics
 * module with its named proxy. It then sends most configurer types through RegisterConfigurer,
 * which picks between an IStartable registration and an AutoActivate registration depending on
 * what the type implements. A few session types at the end are registered as IStartable singletons
 * directly, with no check. Every registration here uses SingleInstance, so state held by a
 * configurer is shared across the app.
 */
using Autofac;
using prinevio.Sources.Analytics;
using prinevio.Sources.Analytics.Agent;
using prinevio.Sources.Analytics.Agent.Mail;
using prinevio.Sources.Analytics.Attestations.Confirmation;
using prinevio.Sources.Analytics.Attestations.List;
using prinevio.Sources.Analytics.Attestations.Simple;
using prinevio.Sources.Analytics.Attestations.WithHoldingTax;
using prinevio.Sources.Analytics.Attestations.WithPeriod;
using prinevio.Sources.Analytics.Attestations.Open;
using prinevio.Sources.Analytics.Auth.PinCode;
using prinevio.Sources.Analytics.Compensation;
using prinevio.Sources.Analytics.Compensation.Debts;
using prinevio.Sources.Analytics.Compensation.Payments;
using prinevio.Sources.Analytics.ComposerMail;
using prinevio.Sources.Analytics.EnrichedActualization.ConsultationDeclaration;
using prinevio.Sources.Analytics.EnrichedActualization.Attachment;
using prinevio.Sources.Analytics.EnrichedActualization.Confirmation;
using prinevio.Sources.Analytics.EnrichedActualization.EndOfProcess;
using prinevio.Sources.Analytics.EnrichedActualization.Incoherences;
using prinevio.Sources.Analytics.EnrichedActualization.LegalInformations;
using prinevio.Sources.Analytics.EnrichedActualization.MaintainRegistration;
using prinevio.Sources.Analytics.EnrichedActualization.MyActivities;
using prinevio.Sources.Analytics.EnrichedActualization.MyJobSearch;
using prinevio.Sources.Analytics.EnrichedActualization.MyOtherActions;
using prinevio.Sources.Analytics.EnrichedActualization.SpecialSituations;
using prinevio.Sources.Analytics.EnrichedActualization.Steps;
using prinevio.Sources.Analytics.EnrichedActualization.Summary;
using prinevio.Sources.Analytics.Home;
using prinevio.Sources.Analytics.Informations;
using prinevio.Sources.Analytics.Informations.Cgu;
using prinevio.Sources.Analytics.Logout;
using prinevio.Sources.Analytics.Login.Valteren;
using prinevio.Sources.Analytics.Login.Valteren.UnmanagedUserType;
using prinevio.Sources.Analytics.Login.Brasabex;
using prinevio.Sources.Analytics.Mail.Detail;
using prinevio.Sources.Analytics.Mail.Filter;
using prinevio.Sources.Analytics.Mail.List;
using prinevio.Sources.Analytics.MapExternalApp;
using prinevio.Sources.Analytics.OnBoarding.Update;
using prinevio.Sources.Analytics.OpenUrlInApp;
using prinevio.Sources.Analytics.Compensation.BackToWorkSimulator.Declaration;
using prinevio.Sources.Analytics.Compensation.BackToWorkSimulator.Result;
using prinevio.Sources.Analytics.PhoneCallExternalApp;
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
using prinevio.Sources.Analytics.StatusUpdate.Attachment;
using prinevio.Sources.Analytics.StatusUpdate.Calendar.List;
using prinevio.Sources.Analytics.StatusUpdate.Calendar.ManageMyCalendar;
using prinevio.Sources.Analytics.StatusUpdate.Confirmation.Attachment;
using prinevio.Sources.Analytics.StatusUpdate.Confirmation.Commons;
using prinevio.Sources.Analytics.StatusUpdate.Consultation;
using prinevio.Sources.Analytics.StatusUpdate.EndOfProcess;
using prinevio.Sources.Analytics.StatusUpdate.Incoherence;
using prinevio.Sources.Analytics.StatusUpdate.LegalInformation;
using prinevio.Sources.Analytics.StatusUpdate.Questions;
using prinevio.Sources.Analytics.StatusUpdate.Summary;
using prinevio.Sources.Analytics.StatusUpdate.ValidationError;
using prinevio.Sources.Analytics.Suggestions;
using prinevio.Sources.Analytics.Upload.Confirmation;
using prinevio.Sources.Analytics.Upload.ContextLoading;
using prinevio.Sources.Analytics.Upload.ContextSelection;
using prinevio.Sources.Analytics.Upload.DocumentScanner;
using prinevio.Sources.Analytics.Upload.DocumentTypeSelection.AllocationRequest;
using prinevio.Sources.Analytics.Upload.DocumentTypeSelection.StatusUpdateAndStatusChange;
using prinevio.Sources.Analytics.Upload.Detail;
using prinevio.Sources.Analytics.Upload.Introduction;
using prinevio.Sources.Analytics.Upload.List;
using prinevio.Sources.Analytics.Upload.Preview;
using prinevio.Sources.Analytics.Upload.Progress;
using prinevio.Sources.Analytics.Upload.SelectionList;
using prinevio.Sources.Utils;

namespace prinevio.Sources.Bootstrap.Modules
{
    /// <summary>
    /// Autofac module whose Load runs when the module is added to a ContainerBuilder, typically
    /// through RegisterModule; it only adds registrations and resolves nothing itself.
    /// </summary>
    public class AnalyticsConfigurerModule : Module
    {
        /// <summary>
        /// Proxy name handed to the analytics module below; kept as a constant so the name is set
        /// in one place.
        /// </summary>
        private const string FOLLOW_ANALYTICS_CONFIGURER_NAME = "followAnalyticsConfigurableAnalyticsProxy";

        /// <summary>
        /// Registration order only matters for duplicates, where Autofac lets the last registration
        /// of a service win on resolution; otherwise the calls below can be reordered freely.
        /// </summary>
        protected override void Load(ContainerBuilder builder)
        {
            // The module is configured before it is registered; SilentError follows
            // EnvHelper.IsStagingEnv, so its value changes with the environment, while logging and
            // screen re-entry are always enabled here.
            var followAnalyticsModile = new SeldeTo.Analytics.Autofac.FollowAnalyticsModule()
            {
                ProxyName = FOLLOW_ANALYTICS_CONFIGURER_NAME,
                LogEnabled = true,
                SilentError = EnvHelper.IsStagingEnv,
                CanReEnterScreen = true
            };

            // Registering the analytics module in this same builder puts its registrations in the
            // container the configurers below are built from.
            builder.RegisterModule(followAnalyticsModile);

            // Each call adds one singleton registration for the given type; calling it twice for
            // the same type would add two registrations, and for an IStartable type Autofac would
            // then start two separate instances.
            RegisterConfigurer<FollowAgentAnalyticsConfigurer>(builder);

            RegisterConfigurer<FollowAgentMailAnalyticsConfigurer>(builder);

            RegisterConfigurer<FollowAttestationsConfirmationAnalyticsConfigurer>(builder);

            RegisterConfigurer<FollowAttestationsListAnalyticsConfigurer>(builder);

            RegisterConfigurer<FollowAttestationsSimpleAnalyticsConfigurer>(builder);

            RegisterConfigurer<FollowAttestationsWithPeriodAnalyticsConfigurer>(builder);

            RegisterConfigurer<FollowAttestationsOpenPdfAnalyticsConfigurer>(builder);

            RegisterConfigurer<FollowAttestationsWithHoldingTaxAnalyticsConfigurer>(builder);

            RegisterConfigurer<FollowCompensationAnalyticsConfigurer>(builder);

            RegisterConfigurer<FollowCompensationDebtsAnalyticsConfigurer>(builder);

            RegisterConfigurer<FollowCompensationPaymentsAnalyticsConfigurer>(builder);

            RegisterConfigurer<FollowHomeAnalyticsConfigurer>(builder);

            RegisterConfigurer<FollowInformationsAnalyticsConfigurer>(builder);

            RegisterConfigurer<FollowCguAnalyticsConfigurer>(builder);

            RegisterConfigurer<FollowReportAnIssueAnalyticsConfigurer>(builder);

            RegisterConfigurer<FollowComposerMailAnalyticsConfigurer>(builder);

            // Both login flows get their own configurer; they are independent registrations, so
            // removing one does not affect the other.
            RegisterConfigurer<FollowLoginBrasabexAnalyticsConfigurer>(builder);
            // As with every entry in this list, the type needs only constructor dependencies the
            // container can supply, or the eager activation at build time fails and the whole
            // container build fails with it.
            RegisterConfigurer<FollowLoginValterenAnalyticsConfigurer>(builder);

            RegisterConfigurer<FollowMailFilterAnalyticsConfigurer>(builder);

            RegisterConfigurer<FollowMailListAnalyticsConfigurer>(builder);

            RegisterConfigurer<FollowMailDetailAnalyticsConfigurer>(builder);

            RegisterConfigurer<FollowOnBoardingUpdateAnalyticsConfigurer>(builder);

            RegisterConfigurer<FollowStatusChangeAbsenceDeclarationAnalyticsConfigurer>(builder);

            RegisterConfigurer<FollowStatusChangeAbsenceIntroductionAnalyticsConfigurer>(builder);

            RegisterConfigurer<FollowStatusChangeConfirmationCommonsAnalyticsConfigurer>(builder);

            RegisterConfigurer<FollowStatusChangeConfirmationAttachmentAnalyticsConfigurer>(builder);

            RegisterConfigurer<FollowStatusChangeListAnalyticsConfigurer>(builder);

            RegisterConfigurer<FollowStatusChangeRetirementDepartureDeclarationAnalyticsConfigurer>(builder);

            RegisterConfigurer<FollowStatusChangeReturnToWorkDeclarationAnalyticsConfigurer>(builder);

            RegisterConfigurer<FollowStatusChangeSinglePeriodDeclarationAnalyticsConfigurer>(builder);

            RegisterConfigurer<FollowStatusChangeSummaryAnalyticsConfigurer>(builder);

            RegisterConfigurer<FollowStatusUpdateCalendarListAnalyticsConfigurer>(builder);

            RegisterConfigurer<FollowStatusUpdateConfirmationCommonsAnalyticsConfigurer>(builder);

            RegisterConfigurer<FollowStatusUpdateConfirmationAttachmentAnalyticsConfigurer>(builder);

            RegisterConfigurer<FollowStatusUpdateIncoherenceAnalyticsConfigurer>(builder);

            RegisterConfigurer<FollowStatusUpdateManageMyCalendarAnalyticsConfigurer>(builder);

            RegisterConfigurer<FollowStatusUpdateQuestionsAnalyticsConfigurer>(builder);

            RegisterConfigurer<FollowStatusUpdateSummaryAnalyticsConfigurer>(builder);

            RegisterConfigurer<FollowStatusUpdateValidationErrorAnalyticsConfigurer>(builder);

            RegisterConfigurer<FollowStatusUpdateLegalInformationAnalyticsConfigurer>(builder);

            RegisterConfigurer<FollowUploadConfirmationAnalyticsConfigurer>(builder);

            RegisterConfigurer<FollowUploadContextLoadingAnalyticsConfigurer>(builder);

            RegisterConfigurer<FollowUploadContextSelectionAnalyticsConfigurer>(builder);

            RegisterConfigurer<FollowUploadStatusUpdateAndChangeDocTypeAnalyticsConfigurer>(builder);

            RegisterConfigurer<FollowUploadAllocationRequestDocTypeAnalyticsConfigurer>(builder);

            RegisterConfigurer<FollowUploadDetailAnalyticsConfigurer>(builder);

            RegisterConfigurer<FollowUploadIntroductionAnalyticsConfigurer>(builder);

            RegisterConfigurer<FollowUploadPreviewAnalyticsConfigurer>(builder);

            RegisterConfigurer<FollowUploadProgressAnalyticsConfigurer>(builder);

            RegisterConfigurer<FollowUploadSelectionListAnalyticsConfigurer>(builder);

            RegisterConfigurer<FollowUploadListAnalyticsConfigurer>(builder);

            RegisterConfigurer<FollowStatusUpdateConsultationAnalyticsConfigurer>(builder);

            RegisterConfigurer<FollowStatusUpdateAttachmentAnalyticsConfigurer>(builder);

            RegisterConfigurer<FollowBackToWorkSimulatorDeclarationAnalyticsConfigurer>(builder);

            RegisterConfigurer<FollowBackToWorkSimulatorResultAnalyticsConfigurer>(builder);

            RegisterConfigurer<FollowStatusUpdateEndAnalyticsConfigurer>(builder);

            RegisterConfigurer<FollowOpenUrlViaInAppAnalyticsConfigurer>(builder);

            RegisterConfigurer<FollowPopupPdfReaderUnavailableAnalyticsConfigurer>(builder);

            // From here to the scanner entry the registrations sit without blank lines, but each
            // one is handled exactly like those above.
            RegisterConfigurer<FollowRegisterIncitationAnalyticsConfigurer>(builder);
            RegisterConfigurer<FollowUnmanagedUsersAnalyticsConfigurer>(builder);
            RegisterConfigurer<FollowCreatePinCodeAnalyticsConfigurer>(builder);
            RegisterConfigurer<FollowConfirmPinCodeAnalyticsConfigurer>(builder);
            RegisterConfigurer<FollowVerifyPinCodeAnalyticsConfigurer>(builder);
            RegisterConfigurer<FollowAuthModeSelectionAnalyticsConfigurer>(builder);
            RegisterConfigurer<FollowUploadDocumentScannerAnalyticsConfigurer>(builder);

            //ENRICHED ACTUALISATION
            //LEGAL INFORMATIONS
            RegisterConfigurer<FollowDacLegalInformationsAnalyticsConfigurer>(builder);
            // The enriched-actualization configurers continue here, followed by suggestions,
            // account choice and external-app handoffs, all through the same helper.
            RegisterConfigurer<FollowDacLightLegalInformationsAnalyticsConfigurer>(builder);
            RegisterConfigurer<FollowDacStepsAnalyticsConfigurer>(builder);
            RegisterConfigurer<FollowDacMyActivitiesAnalyticsConfigurer>(builder);
            RegisterConfigurer<FollowDacMyJobSearchAnalyticsConfigurer>(builder);
            RegisterConfigurer<FollowDacMyOtherActionsAnalyticsConfigurer>(builder);
            RegisterConfigurer<FollowDacSpecialSituationsAnalyticsConfigurer>(builder);
            RegisterConfigurer<FollowDacIncoherencesAnalyticsConfigurer>(builder);
            RegisterConfigurer<FollowDacMaintainRegistrationAnalyticsConfigurer>(builder);
            RegisterConfigurer<FollowDacSummaryAnalyticsConfigurer>(builder);
            RegisterConfigurer<FollowDacConfirmationAnalyticsConfigurer>(builder);
            RegisterConfigurer<FollowDacAttachmentAnalyticsConfigurer>(builder);
            RegisterConfigurer<FollowDacEndOfProcessAnalyticsConfigurer>(builder);
            RegisterConfigurer<FollowDacConsultationDeclarationAnalyticsConfigurer>(builder);
            // Suggestions, account choice and the map and phone external-app configurers close the
            // screen list and get the same eager singleton treatment.
            RegisterConfigurer<FollowSuggestionsAnalyticsConfigurer>(builder);
            RegisterConfigurer<FollowAccountChoiceAnalyticsConfigurer>(builder);
            RegisterConfigurer<FollowMapExternalAppAnalyticsConfigurer>(builder);
            RegisterConfigurer<FollowPhoneCallExternalAppAnalyticsConfigurer>(builder);

            //SESSION
            builder.RegisterType<FollowAnalyticsLocalAuthSessionConfigurer>().AsSelf().As<IStartable>().SingleInstance();
            // Registered directly as IStartable instead of through RegisterConfigurer, so the type
            // must implement IStartable; if it does not, Autofac rejects the As<IStartable>()
            // service when the container is built.
            builder.RegisterType<FollowAnalyticsLogoutConfigurer>().AsSelf().As<IStartable>().SingleInstance();
            // Unlike its neighbours, the user configurer goes through the helper, so it works
            // whether or not it implements IStartable.
            RegisterConfigurer<FollowAnalyticsUserConfigurer>(builder);
            // Also registered directly as a startable singleton, so the instance resolved as
            // itself is the same object whose Start Autofac calls once after build.
            builder.RegisterType<FollowAnalyticsSessionDecorator>().AsSelf().As<IStartable>().SingleInstance();
        }

        /// <summary>
        /// Chooses how T is eagerly created: for example, a configurer implementing IStartable is
        /// registered as itself and as IStartable, so Autofac builds it and calls Start once after
        /// Build, while a plain class takes the else branch and is merely constructed at build
        /// through AutoActivate. Either way there is one instance, created at startup, and T has no
        /// generic constraint, so any class type is accepted.
        /// </summary>
        private void RegisterConfigurer<T>(ContainerBuilder builder)
        {
            // The check runs once per call, by reflection on T, at registration time rather than
            // at resolution.
            if (typeof(T).IsAssignableTo<IStartable>())
            {
                // SingleInstance ties both services to one object, so the instance Autofac starts
                // is the same one later code receives when it resolves T.
                builder.RegisterType<T>().AsSelf().As<IStartable>().SingleInstance();
            }
            else
            {
                // AutoActivate makes Autofac construct the instance during Build even though
                // nothing resolves it; combined with SingleInstance, that first instance is the
                // one every later resolution returns.
                builder.RegisterType<T>().AsSelf().SingleInstance().AutoActivate();
            }
        }
    }
}
