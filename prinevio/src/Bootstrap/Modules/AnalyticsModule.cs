/*
 * Registers the app's analytics pieces with Autofac: the shared analytics library module, an AT
 * Internet provider module and a Localytics provider module each given its own proxy name, an AT
 * Internet service behind its interface, then per-screen event configurers for both providers and
 * per-screen page trackers. Every configurer goes through RegisterConfigurer, so each one is a
 * single shared instance that the container creates as soon as it is built, whether or not
 * anything asks for it. Page trackers are single shared instances too, but each is created only
 * the first time something resolves it by its own concrete type. Both provider modules take their
 * SilentError value from CurrentBuild.IsProdBuild, so that setting follows the kind of build.
 */
using Autofac;
using SeldeTo.Analytics.Autofac;
using SeldeTo.Analytics.Providers.AtInternet;
using prinevio.Sources.Constants;
using prinevio.Configuration.Sources.Constants;

namespace prinevio.Sources.Bootstrap.Modules
{
    /// <summary>
    /// The namespace holds two classes named AnalyticsModule: this one, and the library module in
    /// SeldeTo.Analytics.Autofac. Because of that clash, the library one is always written with
    /// its full name. Using the bare name inside this class would mean this class itself, and Load
    /// would then register its own module again.
    /// </summary>
    public class AnalyticsModule : Autofac.Module
    {
        /// <summary>
        /// Handed to the AT Internet module below as its ProxyName; the two constants differ, so
        /// each provider module is given its own proxy name.
        /// </summary>
        private const string XITI_CONFIGURER_NAME = "xitiConfigurableAnalyticsProxy";
        /// <summary>
        /// Handed to the Localytics module below as its ProxyName. Renaming either constant changes
        /// the name that provider module is given.
        /// </summary>
        private const string LOCALYTICS_CONFIGURER_NAME = "localyticsConfigurableAnalyticsProxy";

        /// <summary>
        /// Autofac runs Load when this module is registered on a ContainerBuilder. Load only
        /// records registrations: no configurer or tracker is created here, and the auto-activated
        /// configurers are built only when the container itself is built.
        /// </summary>
        protected override void Load(Autofac.ContainerBuilder builder)
        {
            // The library module goes in first, ahead of the two provider modules and the app's
            // own types that follow.
            builder.RegisterModule(new SeldeTo.Analytics.Autofac.AnalyticsModule());

            // Subdomain and the two site ids come from EnvironmentConstants, so they are the same
            // for every screen. LogEnabled is always true, while SilentError is true only in a
            // production build and false in any other, so the error behaviour it controls differs
            // between build kinds while logging does not.
            builder.RegisterModule(new AtInternetModule
            {
                ProxyName = XITI_CONFIGURER_NAME,
                Subdomain = EnvironmentConstants.XITI_SUBDOMAIN,
                SiteId = EnvironmentConstants.XITI_SITE_ID,
                SubSiteId = EnvironmentConstants.XITI_SUB_SITE_ID,
                LogEnabled = true,
                SilentError = CurrentBuild.IsProdBuild
            });
            // Set up like the AT Internet module above, with the same LogEnabled and SilentError
            // rules, plus a SessionTimeout of 60 given as a long. ProxyName uses the other
            // constant, so the two modules are given different names.
            builder.RegisterModule(new LocalyticsModule
            {
                ProxyName = LOCALYTICS_CONFIGURER_NAME,
                SessionTimeout = 60L,
                LogEnabled = true,
                SilentError = CurrentBuild.IsProdBuild
            });

            // Registered only through As, so consumers must ask for IAtInternetAnalyticsService;
            // in Autofac a registration with As but no AsSelf does not expose the concrete
            // ATInternetAnalyticsService type. SingleInstance means every consumer shares one
            // instance for the container's lifetime.
            builder.RegisterType<ATInternetAnalyticsService>().As<IAtInternetAnalyticsService>().SingleInstance();

            //Events analytics
            // The Localytics configurers, in this order, mirror the Xiti list below screen for
            // screen. When a screen is added or removed, update both lists, or one provider will
            // have events for that screen and the other will not.
            RegisterConfigurer<Sources.Analytics.Agent.LocalyticsAgentAnalyticsConfigurer>(builder);
            // Each RegisterConfigurer line adds one more type that is constructed during container
            // build, so a constructor here that fails to resolve a dependency or throws makes
            // Build fail for the whole container, not just for that screen.
            RegisterConfigurer<Sources.Analytics.Attestations.Confirmation.LocalyticsAttestationsConfirmationAnalyticsConfigurer>(builder);
            RegisterConfigurer<Sources.Analytics.Attestations.List.LocalyticsAttestationsListAnalyticsConfigurer>(builder);
            RegisterConfigurer<Sources.Analytics.Attestations.Simple.LocalyticsAttestationsSimpleAnalyticsConfigurer>(builder);
            RegisterConfigurer<Sources.Analytics.Attestations.WithPeriod.LocalyticsAttestationsWithPeriodAnalyticsConfigurer>(builder);
            RegisterConfigurer<Sources.Analytics.Compensation.Debts.LocalyticsCompensationDebtsAnalyticsConfigurer>(builder);
            RegisterConfigurer<Sources.Analytics.Compensation.Payments.LocalyticsCompensationPaymentsAnalyticsConfigurer>(builder);
            // The Home configurer sits directly in the Home namespace; the Home header and menu
            // item trackers further down have no configurer of their own in either list.
            RegisterConfigurer<Sources.Analytics.Home.LocalyticsHomeAnalyticsConfigurer>(builder);
            RegisterConfigurer<Sources.Analytics.Informations.LocalyticsInformationsAnalyticsConfigurer>(builder);
            RegisterConfigurer<Sources.Analytics.Mail.Filter.LocalyticsMailFilterAnalyticsConfigurer>(builder);
            RegisterConfigurer<Sources.Analytics.StatusChange.Declaration.Detail.Absence.Declaration.LocalyticsStatusChangeAbsenceDeclarationAnalyticsConfigurer>(builder);
            RegisterConfigurer<Sources.Analytics.StatusChange.Declaration.Detail.Absence.Introduction.LocalyticsStatusChangeAbsenceIntroductionAnalyticsConfigurer>(builder);
            RegisterConfigurer<Sources.Analytics.StatusChange.Declaration.Confirmation.LocalyticsStatusChangeConfirmationAnalyticsConfigurer>(builder);
            RegisterConfigurer<Sources.Analytics.StatusChange.List.LocalyticsStatusChangeListAnalyticsConfigurer>(builder);
            RegisterConfigurer<Sources.Analytics.StatusChange.Declaration.Detail.RetirementDeparture.LocalyticsStatusChangeRetirementDepartureDeclarationAnalyticsConfigurer>(builder);
            RegisterConfigurer<Sources.Analytics.StatusChange.Declaration.Detail.ReturnToWork.LocalyticsStatusChangeReturnToWorkDeclarationAnalyticsConfigurer>(builder);
            RegisterConfigurer<Sources.Analytics.StatusChange.Declaration.Detail.SinglePeriod.LocalyticsStatusChangeSinglePeriodDeclarationAnalyticsConfigurer>(builder);
            RegisterConfigurer<Sources.Analytics.StatusChange.Declaration.Summary.LocalyticsStatusChangeSummaryAnalyticsConfigurer>(builder);
            RegisterConfigurer<Sources.Analytics.StatusUpdate.Calendar.List.LocalyticsStatusUpdateCalendarListAnalyticsConfigurer>(builder);
            RegisterConfigurer<Sources.Analytics.StatusUpdate.Confirmation.LocalyticsStatusUpdateConfirmationAnalyticsConfigurer>(builder);
            RegisterConfigurer<Sources.Analytics.StatusUpdate.Detail.Date.LocalyticsStatusUpdateDateDetailAnalyticsConfigurer>(builder);
            RegisterConfigurer<Sources.Analytics.StatusUpdate.Detail.DateAndReason.LocalyticsStatusUpdateDateAndReasonDetailAnalyticsConfigurer>(builder);
            RegisterConfigurer<Sources.Analytics.StatusUpdate.Detail.TimePeriod.LocalyticsStatusUpdateTimePeriodDetailAnalyticsConfigurer>(builder);
            RegisterConfigurer<Sources.Analytics.StatusUpdate.Detail.Work.LocalyticsStatusUpdateWorkDetailAnalyticsConfigurer>(builder);
            // The IS List and IS Manage configurers live under Detail.IS, the same path the IS
            // page trackers use further down under Pages, which is how the two lists line up
            // screen by screen.
            RegisterConfigurer<Sources.Analytics.StatusUpdate.Detail.IS.List.LocalyticsStatusUpdateISWorkedListDetailAnalyticsConfigurer>(builder);
            RegisterConfigurer<Sources.Analytics.StatusUpdate.Detail.IS.Manage.LocalyticsStatusUpdateManageISWorkedPeriodAnalyticsConfigurer>(builder);
            RegisterConfigurer<Sources.Analytics.StatusUpdate.Incoherence.LocalyticsStatusUpdateIncoherenceAnalyticsConfigurer>(builder);
            RegisterConfigurer<Sources.Analytics.StatusUpdate.Calendar.ManageMyCalendar.LocalyticsStatusUpdateManageMyCalendarAnalyticsConfigurer>(builder);
            RegisterConfigurer<Sources.Analytics.StatusUpdate.Questions.LocalyticsStatusUpdateQuestionsAnalyticsConfigurer>(builder);
            RegisterConfigurer<Sources.Analytics.StatusUpdate.Summary.LocalyticsStatusUpdateSummaryAnalyticsConfigurer>(builder);
            RegisterConfigurer<Sources.Analytics.StatusUpdate.ValidationError.LocalyticsStatusUpdateValidationErrorAnalyticsConfigurer>(builder);
            RegisterConfigurer<Sources.Analytics.StatusUpdate.LegalInformation.LocalyticsStatusUpdateLegalInformationAnalyticsConfigurer>(builder);
            RegisterConfigurer<Sources.Analytics.Upload.List.Archived.LocalyticsUploadArchivedListAnalyticsConfigurer>(builder);
            RegisterConfigurer<Sources.Analytics.Upload.Confirmation.LocalyticsUploadConfirmationAnalyticsConfigurer>(builder);
            RegisterConfigurer<Sources.Analytics.Upload.ContextSelection.LocalyticsUploadContextSelectionAnalyticsConfigurer>(builder);
            RegisterConfigurer<Sources.Analytics.Upload.Detail.LocalyticsUploadDetailAnalyticsConfigurer>(builder);
            RegisterConfigurer<Sources.Analytics.Upload.FilePreview.LocalyticsUploadFilePreviewAnalyticsConfigurer>(builder);
            RegisterConfigurer<Sources.Analytics.Upload.Introduction.LocalyticsUploadIntroductionAnalyticsConfigurer>(builder);
            RegisterConfigurer<Sources.Analytics.Upload.Preview.LocalyticsUploadPreviewAnalyticsConfigurer>(builder);
            RegisterConfigurer<Sources.Analytics.Upload.Progress.LocalyticsUploadProgressAnalyticsConfigurer>(builder);
            RegisterConfigurer<Sources.Analytics.Upload.SelectionList.LocalyticsUploadSelectionListAnalyticsConfigurer>(builder);
            // This is the last Localytics configurer; the Xiti list that follows uses the same
            // namespaces, with the Xiti prefix in place of Localytics in each class name.
            RegisterConfigurer<Sources.Analytics.Upload.List.Sent.LocalyticsUploadSentListAnalyticsConfigurer>(builder);
            // Xiti configurers start here, in the same namespace order as the Localytics list
            // above, so entries of the two lists can be compared side by side when a screen
            // changes.
            RegisterConfigurer<Sources.Analytics.Agent.XitiAgentAnalyticsConfigurer>(builder);
            RegisterConfigurer<Sources.Analytics.Attestations.Confirmation.XitiAttestationsConfirmationAnalyticsConfigurer>(builder);
            RegisterConfigurer<Sources.Analytics.Attestations.List.XitiAttestationsListAnalyticsConfigurer>(builder);
            RegisterConfigurer<Sources.Analytics.Attestations.Simple.XitiAttestationsSimpleAnalyticsConfigurer>(builder);
            RegisterConfigurer<Sources.Analytics.Attestations.WithPeriod.XitiAttestationsWithPeriodAnalyticsConfigurer>(builder);
            // XitiCompensationAnalyticsConfigurer sits in the Compensation namespace itself,
            // beside the Debts and Payments ones; the Localytics list above holds only the Debts
            // and Payments configurers for that area.
            RegisterConfigurer<Sources.Analytics.Compensation.XitiCompensationAnalyticsConfigurer>(builder);
            RegisterConfigurer<Sources.Analytics.Compensation.Debts.XitiCompensationDebtsAnalyticsConfigurer>(builder);
            RegisterConfigurer<Sources.Analytics.Compensation.Payments.XitiCompensationPaymentsAnalyticsConfigurer>(builder);
            RegisterConfigurer<Sources.Analytics.Home.XitiHomeAnalyticsConfigurer>(builder);
            RegisterConfigurer<Sources.Analytics.Informations.XitiInformationsAnalyticsConfigurer>(builder);
            RegisterConfigurer<Sources.Analytics.Mail.Filter.XitiMailFilterAnalyticsConfigurer>(builder);
            // Mail.List has a Xiti configurer here, while the Localytics list and the page tracker
            // list hold only Mail.Filter entries for the mail area.
            RegisterConfigurer<Sources.Analytics.Mail.List.XitiMailListAnalyticsConfigurer>(builder);
            RegisterConfigurer<Sources.Analytics.StatusChange.Declaration.Detail.Absence.Declaration.XitiStatusChangeAbsenceDeclarationAnalyticsConfigurer>(builder);
            RegisterConfigurer<Sources.Analytics.StatusChange.Declaration.Detail.Absence.Introduction.XitiStatusChangeAbsenceIntroductionAnalyticsConfigurer>(builder);
            RegisterConfigurer<Sources.Analytics.StatusChange.Declaration.Confirmation.XitiStatusChangeConfirmationAnalyticsConfigurer>(builder);
            RegisterConfigurer<Sources.Analytics.StatusChange.List.XitiStatusChangeListAnalyticsConfigurer>(builder);
            RegisterConfigurer<Sources.Analytics.StatusChange.Declaration.Detail.RetirementDeparture.XitiStatusChangeRetirementDepartureDeclarationAnalyticsConfigurer>(builder);
            RegisterConfigurer<Sources.Analytics.StatusChange.Declaration.Detail.ReturnToWork.XitiStatusChangeReturnToWorkDeclarationAnalyticsConfigurer>(builder);
            RegisterConfigurer<Sources.Analytics.StatusChange.Declaration.Detail.SinglePeriod.XitiStatusChangeSinglePeriodDeclarationAnalyticsConfigurer>(builder);
            RegisterConfigurer<Sources.Analytics.StatusChange.Declaration.Summary.XitiStatusChangeSummaryAnalyticsConfigurer>(builder);
            RegisterConfigurer<Sources.Analytics.StatusUpdate.Calendar.List.XitiStatusUpdateCalendarListAnalyticsConfigurer>(builder);
            RegisterConfigurer<Sources.Analytics.StatusUpdate.Confirmation.XitiStatusUpdateConfirmationAnalyticsConfigurer>(builder);
            RegisterConfigurer<Sources.Analytics.StatusUpdate.Detail.Date.XitiStatusUpdateDateDetailAnalyticsConfigurer>(builder);
            RegisterConfigurer<Sources.Analytics.StatusUpdate.Detail.DateAndReason.XitiStatusUpdateDateAndReasonDetailAnalyticsConfigurer>(builder);
            RegisterConfigurer<Sources.Analytics.StatusUpdate.Detail.TimePeriod.XitiStatusUpdateTimePeriodDetailAnalyticsConfigurer>(builder);
            RegisterConfigurer<Sources.Analytics.StatusUpdate.Detail.Work.XitiStatusUpdateWorkDetailAnalyticsConfigurer>(builder);
            RegisterConfigurer<Sources.Analytics.StatusUpdate.Detail.IS.List.XitiStatusUpdateISWorkedListDetailAnalyticsConfigurer>(builder);
            RegisterConfigurer<Sources.Analytics.StatusUpdate.Detail.IS.Manage.XitiStatusUpdateManageISWorkedPeriodAnalyticsConfigurer>(builder);
            RegisterConfigurer<Sources.Analytics.StatusUpdate.Incoherence.XitiStatusUpdateIncoherenceAnalyticsConfigurer>(builder);
            RegisterConfigurer<Sources.Analytics.StatusUpdate.Calendar.ManageMyCalendar.XitiStatusUpdateManageMyCalendarAnalyticsConfigurer>(builder);
            RegisterConfigurer<Sources.Analytics.StatusUpdate.Questions.XitiStatusUpdateQuestionsAnalyticsConfigurer>(builder);
            RegisterConfigurer<Sources.Analytics.StatusUpdate.Summary.XitiStatusUpdateSummaryAnalyticsConfigurer>(builder);
            RegisterConfigurer<Sources.Analytics.StatusUpdate.ValidationError.XitiStatusUpdateValidationErrorAnalyticsConfigurer>(builder);
            RegisterConfigurer<Sources.Analytics.StatusUpdate.LegalInformation.XitiStatusUpdateLegalInformationAnalyticsConfigurer>(builder);
            // A Xiti configurer for the StatusUpdate namespace itself is registered next to the
            // per-screen ones; the page tracker list below has the matching
            // StatusUpdateBasePageTracker, and the Localytics list has no entry at this level.
            RegisterConfigurer<Sources.Analytics.StatusUpdate.XitiStatusUpdateBaseAnalyticsConfigurer>(builder);
            RegisterConfigurer<Sources.Analytics.Upload.List.Archived.XitiUploadArchivedListAnalyticsConfigurer>(builder);
            RegisterConfigurer<Sources.Analytics.Upload.Confirmation.XitiUploadConfirmationAnalyticsConfigurer>(builder);
            RegisterConfigurer<Sources.Analytics.Upload.ContextSelection.XitiUploadContextSelectionAnalyticsConfigurer>(builder);
            RegisterConfigurer<Sources.Analytics.Upload.Detail.XitiUploadDetailAnalyticsConfigurer>(builder);
            RegisterConfigurer<Sources.Analytics.Upload.FilePreview.XitiUploadFilePreviewAnalyticsConfigurer>(builder);
            RegisterConfigurer<Sources.Analytics.Upload.Introduction.XitiUploadIntroductionAnalyticsConfigurer>(builder);
            RegisterConfigurer<Sources.Analytics.Upload.Preview.XitiUploadPreviewAnalyticsConfigurer>(builder);
            RegisterConfigurer<Sources.Analytics.Upload.Progress.XitiUploadProgressAnalyticsConfigurer>(builder);
            // The upload source action configurer lives under SelectionList.Components and is
            // registered before the SelectionList one; the page tracker list mirrors this with
            // UploadSourceActionPageTracker ahead of UploadSelectionListPageTracker.
            RegisterConfigurer<Sources.Analytics.Upload.SelectionList.Components.XitiUploadSourceActionAnalyticsConfigurer>(builder);
            RegisterConfigurer<Sources.Analytics.Upload.SelectionList.XitiUploadSelectionListAnalyticsConfigurer>(builder);
            // Last Xiti configurer; like every other one it is auto-activated, so it is created at
            // container build together with all the configurers above.
            RegisterConfigurer<Sources.Analytics.Upload.List.Sent.XitiUploadSentListAnalyticsConfigurer>(builder);

            //Pages analytics
            builder.RegisterType<Pages.Agent.AgentPageTracker>().AsSelf().SingleInstance();
            // Page trackers are registered AsSelf and SingleInstance but without AutoActivate, so
            // each one is built lazily the first time a consumer resolves it by its concrete type
            // and then shared from then on.
            builder.RegisterType<Pages.Attestations.Confirmation.AttestationsConfirmationPageTracker>().AsSelf().SingleInstance();
            builder.RegisterType<Pages.Attestations.List.AttestationsListPageTracker>().AsSelf().SingleInstance();
            builder.RegisterType<Pages.Attestations.Simple.AttestationsSimplePageTracker>().AsSelf().SingleInstance();
            builder.RegisterType<Pages.Attestations.WithPeriod.AttestationsWithPeriodPageTracker>().AsSelf().SingleInstance();
            builder.RegisterType<Pages.Compensation.Debts.CompensationDebtsPageTracker>().AsSelf().SingleInstance();
            builder.RegisterType<Pages.Compensation.Payments.CompensationPaymentsPageTracker>().AsSelf().SingleInstance();
            builder.RegisterType<Pages.Home.HomePageTracker>().AsSelf().SingleInstance();
            // Trackers for the Home header and for a Home menu item sit under Pages.Home beside
            // HomePageTracker, giving those parts of the home screen their own tracker instances.
            builder.RegisterType<Pages.Home.InformationsAndLoginHeader.HomeInformationsAndLoginHeaderPageTracker>().AsSelf().SingleInstance();
            // The status update menu item tracker is under Pages.Home.MenuItems, not under
            // Pages.StatusUpdate, so it belongs with the home screen's trackers.
            builder.RegisterType<Pages.Home.MenuItems.StatusUpdate.HomeStatusUpdateMenuItemPageTracker>().AsSelf().SingleInstance();
            builder.RegisterType<Pages.Informations.InformationsPageTracker>().AsSelf().SingleInstance();
            builder.RegisterType<Pages.Mail.Filter.MailFilterPageTracker>().AsSelf().SingleInstance();
            builder.RegisterType<Pages.StatusChange.Declaration.Detail.Absence.Declaration.StatusChangeAbsenceDeclarationPageTracker>().AsSelf().SingleInstance();
            builder.RegisterType<Pages.StatusChange.Declaration.Detail.Absence.Introduction.StatusChangeAbsenceIntroductionPageTracker>().AsSelf().SingleInstance();
            builder.RegisterType<Pages.StatusChange.Declaration.Confirmation.StatusChangeConfirmationPageTracker>().AsSelf().SingleInstance();
            builder.RegisterType<Pages.StatusChange.List.StatusChangeListPageTracker>().AsSelf().SingleInstance();
            builder.RegisterType<Pages.StatusChange.Declaration.Detail.RetirementDeparture.StatusChangeRetirementDepartureDeclarationPageTracker>().AsSelf().SingleInstance();
            builder.RegisterType<Pages.StatusChange.Declaration.Detail.ReturnToWork.StatusChangeReturnToWorkDeclarationPageTracker>().AsSelf().SingleInstance();
            builder.RegisterType<Pages.StatusChange.Declaration.Detail.SinglePeriod.StatusChangeSinglePeriodDeclarationPageTracker>().AsSelf().SingleInstance();
            builder.RegisterType<Pages.StatusChange.Declaration.Summary.StatusChangeSummaryPageTracker>().AsSelf().SingleInstance();
            builder.RegisterType<Pages.StatusUpdate.Calendar.List.StatusUpdateCalendarListPageTracker>().AsSelf().SingleInstance();
            builder.RegisterType<Pages.StatusUpdate.Confirmation.StatusUpdateConfirmationPageTracker>().AsSelf().SingleInstance();
            builder.RegisterType<Pages.StatusUpdate.Detail.Date.StatusUpdateDateDetailPageTracker>().AsSelf().SingleInstance();
            builder.RegisterType<Pages.StatusUpdate.Detail.DateAndReason.StatusUpdateDateAndReasonDetailPageTracker>().AsSelf().SingleInstance();
            builder.RegisterType<Pages.StatusUpdate.Detail.TimePeriod.StatusUpdateTimePeriodDetailPageTracker>().AsSelf().SingleInstance();
            builder.RegisterType<Pages.StatusUpdate.Detail.Work.StatusUpdateWorkDetailPageTracker>().AsSelf().SingleInstance();
            builder.RegisterType<Pages.StatusUpdate.Detail.IS.List.StatusUpdateISWorkedListDetailPageTracker>().AsSelf().SingleInstance();
            builder.RegisterType<Pages.StatusUpdate.Detail.IS.Manage.StatusUpdateManageISWorkedPeriodPageTracker>().AsSelf().SingleInstance();
            builder.RegisterType<Pages.StatusUpdate.Incoherence.StatusUpdateIncoherencePageTracker>().AsSelf().SingleInstance();
            builder.RegisterType<Pages.StatusUpdate.Calendar.ManageMyCalendar.StatusUpdateManageMyCalendarPageTracker>().AsSelf().SingleInstance();
            builder.RegisterType<Pages.StatusUpdate.Questions.StatusUpdateQuestionsPageTracker>().AsSelf().SingleInstance();
            builder.RegisterType<Pages.StatusUpdate.Summary.StatusUpdateSummaryPageTracker>().AsSelf().SingleInstance();
            builder.RegisterType<Pages.StatusUpdate.ValidationError.StatusUpdateValidationErrorPageTracker>().AsSelf().SingleInstance();
            builder.RegisterType<Pages.StatusUpdate.LegalInformation.StatusUpdateLegalInformationPageTracker>().AsSelf().SingleInstance();
            // The WithoutEvents tracker is a separate type under LegalInformation, registered next
            // to the regular legal information tracker; neither configurer list has a
            // WithoutEvents entry.
            builder.RegisterType<Pages.StatusUpdate.LegalInformation.WithoutEvents.StatusUpdateLegalInformationWithoutEventsPageTracker>().AsSelf().SingleInstance();
            // Matches the Xiti base status update configurer registered above; it is a separate
            // singleton from the per-screen StatusUpdate trackers.
            builder.RegisterType<Pages.StatusUpdate.StatusUpdateBasePageTracker>().AsSelf().SingleInstance();
            builder.RegisterType<Pages.Upload.List.Archived.UploadArchivedListPageTracker>().AsSelf().SingleInstance();
            builder.RegisterType<Pages.Upload.Confirmation.UploadConfirmationPageTracker>().AsSelf().SingleInstance();
            builder.RegisterType<Pages.Upload.ContextSelection.UploadContextSelectionPageTracker>().AsSelf().SingleInstance();
            builder.RegisterType<Pages.Upload.Detail.UploadDetailPageTracker>().AsSelf().SingleInstance();
            builder.RegisterType<Pages.Upload.FilePreview.UploadFilePreviewPageTracker>().AsSelf().SingleInstance();
            builder.RegisterType<Pages.Upload.Introduction.UploadIntroductionPageTracker>().AsSelf().SingleInstance();
            builder.RegisterType<Pages.Upload.Preview.UploadPreviewPageTracker>().AsSelf().SingleInstance();
            builder.RegisterType<Pages.Upload.Progress.UploadProgressPageTracker>().AsSelf().SingleInstance();
            // Sits under SelectionList.Components and lines up with
            // XitiUploadSourceActionAnalyticsConfigurer in the Xiti list.
            builder.RegisterType<Pages.Upload.SelectionList.Components.UploadSourceActionPageTracker>().AsSelf().SingleInstance();
            builder.RegisterType<Pages.Upload.SelectionList.UploadSelectionListPageTracker>().AsSelf().SingleInstance();
            // Last page tracker; adding a screen usually means a line in this list plus one in
            // each configurer list, with the same namespace path under Pages and
            // Sources.Analytics.
            builder.RegisterType<Pages.Upload.List.Sent.UploadSentListPageTracker>().AsSelf().SingleInstance();
        }

        /// <summary>
        /// Shared by every configurer line in Load so they all get the same lifetime: one instance
        /// per container, created eagerly when the container is built. T has no constraint here, so
        /// any type Autofac can construct is accepted.
        /// </summary>
        private void RegisterConfigurer<T>(Autofac.ContainerBuilder builder)
        {
            // AsSelf exposes the configurer only under its own type. SingleInstance keeps one
            // shared instance, and AutoActivate resolves it once during Build, so its constructor
            // runs at startup even if no other code ever asks for it. Calling this twice for the
            // same T adds two registrations, and Autofac would then auto-activate each one, giving
            // two instances.
            builder.RegisterType<T>().AsSelf().SingleInstance().AutoActivate();
        }
    }
}
