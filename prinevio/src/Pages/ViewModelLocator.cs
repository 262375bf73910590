/*
 * Exposes the app's page and component view models as read-only properties, each of which resolves
 * its type through the CommonServiceLocator facade backed by the Autofac container held in
 * App.IocContainer. The static constructor runs before any instance is created or any static
 * member is used. It points ServiceLocator at an adapter over that container, then adds
 * single-instance registrations for the view models to the same container. Every property resolves
 * again on each read, but the types are single instances, so repeated reads and all bindings share
 * one object per type for the container's lifetime. Cleanup releases the login view model through
 * App.Locator.
 */
using System;
using Autofac;
using GalaSoft.MvvmLight.Ioc;
using CommonServiceLocator;
using prinevio.Sources.Model.User;
using prinevio.Sources.Pages.Agencies.Detail;
using prinevio.Sources.Pages.Agencies.Map;
using prinevio.Sources.Pages.Agencies.Search.Autocompletion;
using prinevio.Sources.Pages.Agencies.Search.List;
using prinevio.Sources.Pages.Attestations.Confirmation;
using prinevio.Sources.Pages.Attestations.List;
using prinevio.Sources.Pages.Attestations.Simple;
using prinevio.Sources.Pages.Attestations.WithPeriod;
using prinevio.Sources.Pages.Compensation;
using prinevio.Sources.Pages.Compensation.Debts;
using prinevio.Sources.Pages.Compensation.Payments;
using prinevio.Sources.Pages.Home;
using prinevio.Sources.Pages.Home.InformationsAndLoginHeader;
using prinevio.Sources.Pages.Home.MenuItems.Agencies;
using prinevio.Sources.Pages.Home.MenuItems.Attestations;
using prinevio.Sources.Pages.Home.MenuItems.Compensation;
using prinevio.Sources.Pages.Home.MenuItems.Mail;
using prinevio.Sources.Pages.Home.MenuItems.MyOffers;
using prinevio.Sources.Pages.Home.MenuItems.StatusChange;
using prinevio.Sources.Pages.Home.MenuItems.StatusUpdate;
using prinevio.Sources.Pages.Home.MenuItems.Upload;
using prinevio.Sources.Pages.Home.MessageBar;
using prinevio.Sources.Pages.Home.RetryServiceConnectionBar;
using prinevio.Sources.Pages.Informations;
using prinevio.Sources.Pages.Login;
using prinevio.Sources.Pages.Mail.Filter;
using prinevio.Sources.Pages.Mail.List;
using prinevio.Sources.Pages.StatusChange.Declaration.Confirmation;
using prinevio.Sources.Pages.StatusChange.Declaration.Detail.Absence.Declaration;
using prinevio.Sources.Pages.StatusChange.Declaration.Detail.Absence.Introduction;
using prinevio.Sources.Pages.StatusChange.Declaration.Detail.RetirementDeparture;
using prinevio.Sources.Pages.StatusChange.Declaration.Detail.ReturnToWork;
using prinevio.Sources.Pages.StatusChange.Declaration.Detail.SinglePeriod;
using prinevio.Sources.Pages.StatusChange.Declaration.Summary;
using prinevio.Sources.Pages.StatusChange.List;
using prinevio.Sources.Pages.StatusUpdate.Calendar.List;
using prinevio.Sources.Pages.StatusUpdate.Calendar.ManageMyCalendar;
using prinevio.Sources.Pages.StatusUpdate.Confirmation;
using prinevio.Sources.Pages.StatusUpdate.Detail.Date;
using prinevio.Sources.Pages.StatusUpdate.Detail.DateAndReason;
using prinevio.Sources.Pages.StatusUpdate.Detail.IS.List;
using prinevio.Sources.Pages.StatusUpdate.Detail.IS.Manage;
using prinevio.Sources.Pages.StatusUpdate.Detail.TimePeriod;
using prinevio.Sources.Pages.StatusUpdate.Detail.Work;
using prinevio.Sources.Pages.StatusUpdate.Incoherence;
using prinevio.Sources.Pages.StatusUpdate.LegalInformation;
using prinevio.Sources.Pages.StatusUpdate.LegalInformation.WithoutEvents;
using prinevio.Sources.Pages.StatusUpdate.Questions;
using prinevio.Sources.Pages.StatusUpdate.Summary;
using prinevio.Sources.Pages.StatusUpdate.ValidationError;
using prinevio.Sources.Pages.Onboarding.OnboardingNewInstall;
using prinevio.Sources.Pages.Onboarding.OnboardingUpdate;
using prinevio.Sources.Pages.PromotePartnerApp;
using prinevio.Sources.Pages.Upload.List;
using prinevio.Sources.Pages.Upload.List.Archived;
using prinevio.Sources.Pages.Upload.List.Sent;
using prinevio.Sources.Pages.Upload.Confirmation;
using prinevio.Sources.Pages.Upload.ContextSelection;
using prinevio.Sources.Pages.Upload.Detail;
using prinevio.Sources.Pages.Upload.FilePreview;
using prinevio.Sources.Pages.Upload.Introduction;
using prinevio.Sources.Pages.Upload.Preview;
using prinevio.Sources.Pages.Upload.Progress;
using prinevio.Sources.Pages.Upload.SelectionList;
using prinevio.Sources.Pages.Upload.SelectionList.Components;
using prinevio.Sources.Pages.Agent;
using prinevio.Sources.Pages.Agent.Components;
using prinevio.Sources.Pages.Home.MenuItems.Agent;
using SeldeTo.Core.Services.Navigation;
using SeldeTo.Core.Session;
using NormeZo.Dialogs;

namespace prinevio.Sources.Pages
{
	/// <summary>
	/// Holds no instance state; every property goes to the static ServiceLocator.Current. Any
	/// number of ViewModelLocator instances therefore see the same objects, and the static
	/// constructor has already run by the time the first instance exists.
	/// </summary>
	public class ViewModelLocator
	{
		/// <summary>
		/// The static constructor adds no registration for this interface, so the container's own
		/// registration for it decides the lifetime. The value is resolved on each read rather than
		/// cached, so a caller that keeps the result keeps whichever instance the container
		/// returned at that moment.
		/// </summary>
		public IDialogManager DialogManager => ServiceLocator.Current.GetInstance<IDialogManager>();

		// PAGE : ONBOARDING
		public OnboardingPageViewModel Onboarding => ServiceLocator.Current.GetInstance<OnboardingPageViewModel>();

		// PAGE : ONBOARDING UPDATE
		public PeOnboardingUpdatePageViewModel OnboardingUpdate => ServiceLocator.Current.GetInstance<PeOnboardingUpdatePageViewModel>();

		// PAGE : PROMOTE PEPP
		public PromotePartnerAppViewModel PromotePartnerApp => ServiceLocator.Current.GetInstance<PromotePartnerAppViewModel>();

		// PAGE : LOGIN
		public LoginViewModel Login => ServiceLocator.Current.GetInstance<LoginViewModel>();

		// PAGE : ACCUEIL
		public HomeViewModel Home => ServiceLocator.Current.GetInstance<HomeViewModel>();

		// PAGE : ACCUEIL INFORMATIONS ET HEADER
		// ACCUEIL -> HEADER
		public HomeInformationsAndLoginHeaderViewModel HomeInformationsAndLoginHeader => ServiceLocator.Current.GetInstance<HomeInformationsAndLoginHeaderViewModel>();

		// ACCUEIL -> RETRYSERVICECONNECTIONBAR
		public RetryServiceConnectionBarViewModel RetryServiceConnectionBar => ServiceLocator.Current.GetInstance<RetryServiceConnectionBarViewModel>();

		// ACCUEIL -> HOMEMESSAGEBAR
		public HomeMessageBarViewModel HomeMessageBar => ServiceLocator.Current.GetInstance<HomeMessageBarViewModel>();

		// ACCUEIL -> ACTUALISATION
		public HomeStatusUpdateMenuItemViewModel HomeStatusUpdateMenuItem => ServiceLocator.Current.GetInstance<HomeStatusUpdateMenuItemViewModel>();

		// ACCUEIL -> INDEMNISATION
		public HomeCompensationMenuItemViewModel HomeCompensationMenuItem => ServiceLocator.Current.GetInstance<HomeCompensationMenuItemViewModel>();

		// ACCUEIL -> AGENCES
		public HomeAgenciesMenuItemViewModel AgenciesHomeMenuItem => ServiceLocator.Current.GetInstance<HomeAgenciesMenuItemViewModel>();

		// ACCUEIL -> ATTESTATIONS
		public HomeAttestationsMenuItemViewModel HomeAttestationsMenuItem => ServiceLocator.Current.GetInstance<HomeAttestationsMenuItemViewModel>();

		// ACCUEIL -> TELECHARGEMENT
		public HomeUploadMenuItemViewModel HomeUploadMenuItem => ServiceLocator.Current.GetInstance<HomeUploadMenuItemViewModel>();

		// ACCUEIL -> ORIENTATION
		public HomeAgentMenuItemViewModel HomeAgentMenuItem => ServiceLocator.Current.GetInstance<HomeAgentMenuItemViewModel>();

		// ACCUEIL -> DEMARCHES
		public HomeStatusChangeMenuItemViewModel HomeStatusChangeMenuItem => ServiceLocator.Current.GetInstance<HomeStatusChangeMenuItemViewModel>();

		// ACCUEIL -> MESSAGERIE
		public HomeMailMenuItemViewModel HomeMailMenuItem => ServiceLocator.Current.GetInstance<HomeMailMenuItemViewModel>();

		// ACCUEIL -> MES OFFRES
		public MyOffersMenuItemViewModel MyOffersMenuItem => ServiceLocator.Current.GetInstance<MyOffersMenuItemViewModel>();

		//PAGE : Actualisation -> Informations légales sans evenements
		public StatusUpdateLegalInformationWithoutEventsViewModel StatusUpdateWithoutEventsInformations => ServiceLocator.Current.GetInstance<StatusUpdateLegalInformationWithoutEventsViewModel>();

		// PAGE : Actualisation -> Questions
		public StatusUpdateQuestionsViewModel StatusUpdateQuestions => ServiceLocator.Current.GetInstance<StatusUpdateQuestionsViewModel>();

		/// <summary>
		/// The lookup key is the closed generic IPeLoginNavigationService&lt;IPeUser&gt;. A
		/// registration under another type argument would not satisfy it. As with DialogManager,
		/// the static constructor does not register this interface, so the container's registration
		/// sets its lifetime.
		/// </summary>
		public IPeLoginNavigationService<IPeUser> NavigationService => ServiceLocator.Current.GetInstance<IPeLoginNavigationService<IPeUser>>();

		// PAGE : Actualisation -> Confirmation
		public StatusUpdateConfirmationViewModel StatusUpdateConfirmation => ServiceLocator.Current.GetInstance<StatusUpdateConfirmationViewModel>();

		// PAGE : Travail declare
		public StatusUpdateWorkDetailViewModel StatusUpdateWorkDetail => ServiceLocator.Current.GetInstance<StatusUpdateWorkDetailViewModel>();

		// PAGE : Detail de la date et de la raison de l'indemnisation suspendu
		public StatusUpdateDateAndReasonDetailViewModel StatusUpdateDateAndReasonDetail => ServiceLocator.Current.GetInstance<StatusUpdateDateAndReasonDetailViewModel>();

		// PAGE : Actualisation -> Informations légales avec evenements
		public StatusUpdateLegalInformationViewModel StatusUpdateWithEventsLegalInformation => ServiceLocator.Current.GetInstance<StatusUpdateLegalInformationViewModel>();

		//PAGE : Detail de la période
		public StatusUpdateTimePeriodDetailViewModel StatusUpdateTimePeriodDetail => ServiceLocator.Current.GetInstance<StatusUpdateTimePeriodDetailViewModel>();

		//PAGE : Detail de la date
		public StatusUpdateDateDetailViewModel StatusUpdateDateDetail => ServiceLocator.Current.GetInstance<StatusUpdateDateDetailViewModel>();

		//PAGE : StatusUpdateISWorkedListDetailViewModel
		public StatusUpdateISWorkedListDetailViewModel StatusUpdateISWorkedListDetail => ServiceLocator.Current.GetInstance<StatusUpdateISWorkedListDetailViewModel>();

		//PAGE : Actualisation -> Recap
		public StatusUpdateSummaryViewModel StatusUpdateSummary => ServiceLocator.Current.GetInstance<StatusUpdateSummaryViewModel>();

		//PAGE : Actualisation -> Incoherence
		public StatusUpdateIncoherenceViewModel StatusUpdateIncoherence => ServiceLocator.Current.GetInstance<StatusUpdateIncoherenceViewModel>();

		//PAGE : Actualisation -> Erreurs de validation
		public StatusUpdateValidationErrorsViewModel StatusUpdateValidationErrors => ServiceLocator.Current.GetInstance<StatusUpdateValidationErrorsViewModel>();

		//PAGE : Gestion des periodes travaillees IS
		public StatusUpdateManageISWorkedPeriodViewModel StatusUpdateManageISWorkedPeriod => ServiceLocator.Current.GetInstance<StatusUpdateManageISWorkedPeriodViewModel>();

		//PAGE : UN - Information sociales
		public InformationsViewModel Informations => ServiceLocator.Current.GetInstance<InformationsViewModel>();

		//PAGE : Actualisation -> Liste des calendriers
		public StatusUpdateCalendarListViewModel StatusUpdateCalendarList => ServiceLocator.Current.GetInstance<StatusUpdateCalendarListViewModel>();

		//PAGE : Agence -> Liste des agences
		public AgenciesListViewModel AgenciesList => ServiceLocator.Current.GetInstance<AgenciesListViewModel>();

		//PAGE : Actualisation -> Detail calendrier
		public StatusUpdateManageMyCalendarViewModel ManageMyCalendar => ServiceLocator.Current.GetInstance<StatusUpdateManageMyCalendarViewModel>();

		//PAGE : Agence -> Vue détaillée
		public AgencyDetailViewModel AgencyDetail => ServiceLocator.Current.GetInstance<AgencyDetailViewModel>();

		//PAGE : Agence -> Carte
		public AgenciesMapViewModel AgenciesMap => ServiceLocator.Current.GetInstance<AgenciesMapViewModel>();

		//PAGE : Agence -> Autocompletion
		public AgenciesAutocompletionViewModel AgenciesAutocompletion => ServiceLocator.Current.GetInstance<AgenciesAutocompletionViewModel>();

		// PAGE : Indemnisation
		public CompensationViewModel Compensation => ServiceLocator.Current.GetInstance<CompensationViewModel>();
		/// <summary>
		/// Registered as a single instance like CompensationViewModel, so the payments view always
		/// binds to one object whose state carries over from one visit to the next.
		/// </summary>
		public CompensationPaymentsViewModel CompensationPayments => ServiceLocator.Current.GetInstance<CompensationPaymentsViewModel>();
		/// <summary>
		/// Also a single instance and separate from CompensationPaymentsViewModel, so the debts
		/// view and the payments view do not share an object through the container.
		/// </summary>
		public CompensationDebtsViewModel CompensationDebts => ServiceLocator.Current.GetInstance<CompensationDebtsViewModel>();

		//PAGE : Attestations
		//PAGE : Attestations -> Liste
		public AttestationsListViewModel AttestationsList => ServiceLocator.Current.GetInstance<AttestationsListViewModel>();

		//PAGE : Attestations -> SimpleViewModel
		public AttestationsSimpleViewModel AttestationsSimple => ServiceLocator.Current.GetInstance<AttestationsSimpleViewModel>();

		//PAGE : Attestations -> PeriodeViewModel
		public AttestationsWithPeriodViewModel AttestationsWithPeriod => ServiceLocator.Current.GetInstance<AttestationsWithPeriodViewModel>();

		//PAGE : Attestations -> Telechargement Lancé
		public AttestationsConfirmationViewModel AttestationsConfirmation => ServiceLocator.Current.GetInstance<AttestationsConfirmationViewModel>();

		//PAGE : Changement de situation
		//PAGE : Changement de situation -> Liste
		public StatusChangeListViewModel StatusChangeList => ServiceLocator.Current.GetInstance<StatusChangeListViewModel>(); // PAGE : Status change -> Liste

		//PAGE : Congé maternité ou Congé parental d'éducation
		public StatusChangeSinglePeriodDeclarationViewModel
			StatusChangeMaternityLeaveDeclaration => ServiceLocator.Current.GetInstance<StatusChangeSinglePeriodDeclarationViewModel>();

		//PAGE : Cessation d'inscription pour départ à la retraite
		public StatusChangeRetirementDepartureDeclarationViewModel
			StatusChangeRetirementDepartureDeclaration => ServiceLocator.Current.GetInstance<StatusChangeRetirementDepartureDeclarationViewModel>();

		//PAGE : Reprise d'activité
		public StatusChangeReturnToWorkDeclarationViewModel
			StatusChangeReturnToWorkDeclaration => ServiceLocator.Current.GetInstance<StatusChangeReturnToWorkDeclarationViewModel>();

		//PAGE : Declaration d'absence
		public StatusChangeAbsenceDeclarationViewModel
			StatusChangeAbsenceDeclaration => ServiceLocator.Current.GetInstance<StatusChangeAbsenceDeclarationViewModel>();

		/// <summary>
		/// Each status-change property must stay paired with a SingleInstance registration in the
		/// static constructor. The introduction and the absence declaration view models are
		/// different types, so each resolves to its own singleton.
		/// </summary>
		public StatusChangeAbsenceIntroductionViewModel
			StatusChangeAbsenceIntroduction => ServiceLocator.Current.GetInstance<StatusChangeAbsenceIntroductionViewModel>();

		//PAGE : Confirmation de la Declaration
		public StatusChangeConfirmationViewModel StatusChangeConfirmation => ServiceLocator.Current.GetInstance<StatusChangeConfirmationViewModel>();

		//PAGE : Recapitulatif de la declaration
		public StatusChangeSummaryViewModel StatusChangeSummary => ServiceLocator.Current.GetInstance<StatusChangeSummaryViewModel>();

		//PAGE : Messagerie
		//PAGE : Messagerie -> Liste
		public MailListViewModel MailList => ServiceLocator.Current.GetInstance<MailListViewModel>();

		//PAGE : Messagerie -> Filtre
		public MailFilterViewModel MailFilter => ServiceLocator.Current.GetInstance<MailFilterViewModel>();

		//PAGE : Telechargements
		//PAGE : Telechargements -> Liste Archives
		public UploadArchivedListViewModel UploadArchivedList => ServiceLocator.Current.GetInstance<UploadArchivedListViewModel>();

		//PAGE : Telechargements -> Liste
		public UploadListViewModel UploadList => ServiceLocator.Current.GetInstance<UploadListViewModel>();

		//PAGE : Telechargements -> Selection
		public UploadSelectionListViewModel UploadSelectionList => ServiceLocator.Current.GetInstance<UploadSelectionListViewModel>();

		//PAGE : Telechargements -> Detail
		public UploadDetailViewModel UploadDetail => ServiceLocator.Current.GetInstance<UploadDetailViewModel>();

		//PAGE : Telechargements -> Visualiser
		public UploadFilePreviewViewModel UploadFilePreview => ServiceLocator.Current.GetInstance<UploadFilePreviewViewModel>();

		//PAGE : Telechargements -> Liste des envoyes
		public UploadSentListViewModel UploadSentList => ServiceLocator.Current.GetInstance<UploadSentListViewModel>();

		//PAGE : Telechargements -> Confirmation
		public UploadConfirmationViewModel UploadConfirmation => ServiceLocator.Current.GetInstance<UploadConfirmationViewModel>();

		//PAGE : Telechargements -> Preview
		public UploadPreviewViewModel UploadPreview => ServiceLocator.Current.GetInstance<UploadPreviewViewModel>();

		//PAGE : Telechargements -> Progress
		public UploadProgressViewModel UploadProgress => ServiceLocator.Current.GetInstance<UploadProgressViewModel>();

		//PAGE : UploadContextSelectionViewModel
		public UploadContextSelectionViewModel UploadContextSelection => ServiceLocator.Current.GetInstance<UploadContextSelectionViewModel>();

		//PAGE : UploadIntroductionViewModel

		public UploadIntroductionViewModel UploadIntroductionViewModel => ServiceLocator.Current.GetInstance<UploadIntroductionViewModel>();

		// PAGE : Vous êtes orienté
		public AgentViewModel Agent => ServiceLocator.Current.GetInstance<AgentViewModel>();

		// SESSION

		public ISessionManager<IPeUser> Session => ServiceLocator.Current.GetInstance<ISessionManager<IPeUser>>();

		/// <summary>
		/// Static, so it can be called without a locator instance. It reaches the login view model
		/// through App.Locator rather than through ServiceLocator directly. Because LoginViewModel
		/// is a single instance, this is the same object that every binding to Login received. Only
		/// that one view model is cleaned here; the other singletons keep their state.
		/// </summary>
		public static void Cleanup()
		{
			// Reading Login resolves LoginViewModel if it has not been created yet. Calling
			// Cleanup before the login page was ever used therefore constructs the view model
			// first and then cleans it.
			App.Locator.Login.Cleanup();
		}

		/// <summary>
		/// Runs once, before the first instance is created or a static member is used, so the first
		/// lookup from any property already finds these registrations. App.IocContainer must be
		/// built before this point, because both the adapter and Update use that instance. If
		/// anything in this constructor throws, every later use of the class raises
		/// TypeInitializationException.
		/// </summary>
		static ViewModelLocator()
		{
			// Adapter that answers IServiceLocator.GetInstance<T> by resolving T from
			// App.IocContainer. Through CommonServiceLocator, a type the container cannot resolve
			// surfaces as an exception from GetInstance rather than as null.
			var autofacServiceLocator = new Autofac.Extras.CommonServiceLocator.AutofacServiceLocator(App.IocContainer);
			// ServiceLocator.Current invokes this delegate on each access. The closure returns the
			// same adapter every time, so all lookups reach one container. Setting the provider
			// before the registrations below works because nothing is resolved until a property is
			// read, and the adapter holds the container instance that Update later extends.
			ServiceLocator.SetLocatorProvider(() => autofacServiceLocator);

			// This fresh builder only collects the registrations below. They reach the running
			// container through Update at the end, not through Build, so App.IocContainer keeps
			// its earlier registrations and stays the same object that the adapter already wraps.
			var builder = new Autofac.ContainerBuilder();

			// Onboarding
			builder.RegisterType<OnboardingPageViewModel>().SingleInstance();
			// With SingleInstance, the container creates the object on first resolution and
			// returns that same object for the container's lifetime. For example, reading
			// OnboardingUpdate twice yields one PeOnboardingUpdatePageViewModel, carrying whatever
			// state it was left with after the first read.
			builder.RegisterType<PeOnboardingUpdatePageViewModel>().SingleInstance();

			// Login
			builder.RegisterType<LoginViewModel>().SingleInstance();

			// Home
			builder.RegisterType<HomeViewModel>().SingleInstance();
			// The header and the two bars below are singletons separate from HomeViewModel. Each
			// can be bound on its own while remaining one shared object wherever it appears.
			builder.RegisterType<HomeInformationsAndLoginHeaderViewModel>().SingleInstance();
			// RetryServiceConnectionBar is its own single instance, so every home screen binding
			// to it observes the same object and the same state.
			builder.RegisterType<RetryServiceConnectionBarViewModel>().SingleInstance();
			// HomeMessageBar is resolved to this one registration; a second registration of the
			// same type here would replace it as the default.
			builder.RegisterType<HomeMessageBarViewModel>().SingleInstance();

			// Each home menu item gets its own singleton. Property names in the class do not
			// always mirror the type names, so when adding or tracing an item, match by type.
			builder.RegisterType<HomeStatusUpdateMenuItemViewModel>().SingleInstance();
			// The class exposes this type as AgenciesHomeMenuItem, not HomeAgenciesMenuItem, so a
			// search on the property name will not find the type name.
			builder.RegisterType<HomeAgenciesMenuItemViewModel>().SingleInstance();
			builder.RegisterType<HomeCompensationMenuItemViewModel>().SingleInstance();
			builder.RegisterType<HomeAttestationsMenuItemViewModel>().SingleInstance();
			builder.RegisterType<HomeUploadMenuItemViewModel>().SingleInstance();
			builder.RegisterType<HomeStatusChangeMenuItemViewModel>().SingleInstance();
			builder.RegisterType<HomeMailMenuItemViewModel>().SingleInstance();
			// MyOffersMenuItemViewModel is registered with the Home group and exposed as
			// MyOffersMenuItem. Its type name has no Home prefix, unlike the other menu items.
			builder.RegisterType<MyOffersMenuItemViewModel>().SingleInstance();
			// Exposed as HomeAgentMenuItem. It is a singleton separate from AgentViewModel, which
			// is registered at the end of this constructor.
			builder.RegisterType<HomeAgentMenuItemViewModel>().SingleInstance();
			// Has no matching locator property. It is obtained only by resolving it from the
			// container directly or as a constructor dependency of another registered type, and
			// either way the same instance is returned.
			builder.RegisterType<AgentSubjectActionViewModel>().SingleInstance();

			// Informations
			builder.RegisterType<InformationsViewModel>().SingleInstance();

			// StatusUpdate
			builder.RegisterType<StatusUpdateLegalInformationWithoutEventsViewModel>().SingleInstance();
			// The status-update view models are all single instances. Leaving a step and coming
			// back shows the same object with whatever values it held before.
			builder.RegisterType<StatusUpdateQuestionsViewModel>().SingleInstance();
			builder.RegisterType<StatusUpdateConfirmationViewModel>().SingleInstance();
			builder.RegisterType<StatusUpdateWorkDetailViewModel>().SingleInstance();
			builder.RegisterType<StatusUpdateDateAndReasonDetailViewModel>().SingleInstance();
			builder.RegisterType<StatusUpdateTimePeriodDetailViewModel>().SingleInstance();
			// The page with events and the page without events are two distinct types and two
			// singletons. StatusUpdateWithEventsLegalInformation resolves this one;
			// StatusUpdateWithoutEventsInformations resolves the type registered first in this
			// group.
			builder.RegisterType<StatusUpdateLegalInformationViewModel>().SingleInstance();
			builder.RegisterType<StatusUpdateDateDetailViewModel>().SingleInstance();
			// Exposed as StatusUpdateISWorkedListDetail, while
			// StatusUpdateManageISWorkedPeriodViewModel further down is a separate singleton. A
			// change to one view model's state does not reach the other through the container.
			builder.RegisterType<StatusUpdateISWorkedListDetailViewModel>().SingleInstance();
			builder.RegisterType<StatusUpdateSummaryViewModel>().SingleInstance();
			builder.RegisterType<StatusUpdateIncoherenceViewModel>().SingleInstance();
			builder.RegisterType<StatusUpdateValidationErrorsViewModel>().SingleInstance();
			builder.RegisterType<StatusUpdateManageISWorkedPeriodViewModel>().SingleInstance();
			builder.RegisterType<StatusUpdateCalendarListViewModel>().SingleInstance();
			// The class exposes this type as ManageMyCalendar, without the StatusUpdate prefix, so
			// trace it by type.
			builder.RegisterType<StatusUpdateManageMyCalendarViewModel>().SingleInstance();

			// Agences
			builder.RegisterType<AgenciesListViewModel>().SingleInstance();
			// Each agency type is registered once, so the order of these lines does not change
			// what is resolved. A second registration of one of these types would become the one
			// returned.
			builder.RegisterType<AgenciesAutocompletionViewModel>().SingleInstance();
			builder.RegisterType<AgencyDetailViewModel>().SingleInstance();
			// The map view model is its own singleton, separate from AgenciesListViewModel, so
			// list state and map state live in different objects.
			builder.RegisterType<AgenciesMapViewModel>().SingleInstance();

			// Indemnisation
			builder.RegisterType<CompensationViewModel>().SingleInstance();
			builder.RegisterType<CompensationPaymentsViewModel>().SingleInstance();
			// Registered here and exposed as CompensationDebts. Removing this line would make that
			// property throw on lookup instead of returning a default.
			builder.RegisterType<CompensationDebtsViewModel>().SingleInstance();

			// Attestations / Certification
			builder.RegisterType<AttestationsListViewModel>().SingleInstance();
			// The simple and the with-period attestation view models are distinct singletons, each
			// backing exactly one locator property.
			builder.RegisterType<AttestationsSimpleViewModel>().SingleInstance();
			builder.RegisterType<AttestationsWithPeriodViewModel>().SingleInstance();
			// AttestationsConfirmation resolves this single instance, so a confirmation page shown
			// after a second request reuses the object from the first one.
			builder.RegisterType<AttestationsConfirmationViewModel>().SingleInstance();

			// Changement de situation / Status change
			builder.RegisterType<StatusChangeListViewModel>().SingleInstance();
			// Backs the StatusChangeRetirementDepartureDeclaration property, which is the only
			// locator property that resolves this type.
			builder.RegisterType<StatusChangeRetirementDepartureDeclarationViewModel>().SingleInstance();
			builder.RegisterType<StatusChangeAbsenceDeclarationViewModel>().SingleInstance();
			builder.RegisterType<StatusChangeAbsenceIntroductionViewModel>().SingleInstance();
			// StatusChangeSinglePeriodDeclarationViewModel is exposed through the
			// StatusChangeMaternityLeaveDeclaration property; this one registration is what that
			// property returns.
			builder.RegisterType<StatusChangeSinglePeriodDeclarationViewModel>().SingleInstance();
			builder.RegisterType<StatusChangeReturnToWorkDeclarationViewModel>().SingleInstance();
			builder.RegisterType<StatusChangeSummaryViewModel>().SingleInstance();
			// The summary and the confirmation are separate singletons, so any data the
			// confirmation shows has to be passed to it by the view models themselves.
			builder.RegisterType<StatusChangeConfirmationViewModel>().SingleInstance();

			// Messages (mail)
			builder.RegisterType<MailListViewModel>().SingleInstance();
			// MailFilterViewModel and MailListViewModel are separate single instances, so a filter
			// chosen on one object is only seen by the list if they exchange it through their own
			// code.
			builder.RegisterType<MailFilterViewModel>().SingleInstance();

			// Uploads
			builder.RegisterType<UploadArchivedListViewModel>().SingleInstance();
			// The archived, sent and main upload lists are three separate types and three
			// singletons. Each list view binds to its own persistent object.
			builder.RegisterType<UploadSentListViewModel>().SingleInstance();
			builder.RegisterType<UploadListViewModel>().SingleInstance();
			builder.RegisterType<UploadSelectionListViewModel>().SingleInstance();
			builder.RegisterType<UploadConfirmationViewModel>().SingleInstance();
			builder.RegisterType<UploadContextSelectionViewModel>().SingleInstance();
			// Exposed by the class under the property name UploadIntroductionViewModel, which
			// keeps the type suffix, unlike the other upload properties.
			builder.RegisterType<UploadIntroductionViewModel>().SingleInstance();
			builder.RegisterType<UploadFilePreviewViewModel>().SingleInstance();
			builder.RegisterType<UploadDetailViewModel>().SingleInstance();
			// Has no matching locator property. It is available only through the container, for
			// example as a constructor dependency of another registered type, and always as the
			// same instance.
			builder.RegisterType<UploadSourceActionViewModel>().SingleInstance();
			builder.RegisterType<UploadPreviewViewModel>().SingleInstance();
			// UploadProgress resolves this single instance, so progress state left from one upload
			// is still on the object when the page is shown again.
			builder.RegisterType<UploadProgressViewModel>().SingleInstance();

			// Promotion d'application partenaire
			builder.RegisterType<PromotePartnerAppViewModel>().SingleInstance();

			// Agent
			builder.RegisterType<AgentViewModel>().SingleInstance();
			// Adds every registration collected above to the already built App.IocContainer in
			// place. Without this call, none of them would exist in the container and each view
			// model property would throw on lookup. If the container already held a registration
			// for one of these types, the one added here becomes the default, because Autofac
			// returns the last registration.
			builder.Update(App.IocContainer);
		}
	}
}
