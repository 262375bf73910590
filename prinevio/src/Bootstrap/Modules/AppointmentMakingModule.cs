/*
 * Registers with an Autofac container the assemblers, analytics configurers, page trackers,
 * services, action sheets and view models that the appointment-making pages resolve. Most
 * registrations use SingleInstance, so one object is built on first resolve and shared by every
 * consumer for the container's lifetime. The calendar event builder, the visio prerequisite view
 * model and the time slot or agency view models keep Autofac's default lifetime instead, so each
 * dependency on them gets a new object. The appointment-making service is registered under a name
 * and then wrapped by a caching decorator, so plain requests for IAppointmentMakingService return
 * the wrapper. The analytics configurers are built when the container is built, through IStartable
 * or AutoActivate, instead of waiting for a consumer.
 */
using System;
using Autofac;
using Autofac.Core;
using prinevio.Sources.Analytics.Agent.AppointmentMaking.Pages.AppointmentDetails;
using prinevio.Sources.Analytics.Agent.AppointmentMaking.Pages.AppointmentTypeChoice;
using prinevio.Sources.Analytics.Agent.AppointmentMaking.Pages.ClosedSubject;
using prinevio.Sources.Analytics.Agent.AppointmentMaking.Pages.CommentAppointment;
using prinevio.Sources.Analytics.Agent.AppointmentMaking.Pages.Confirmation;
using prinevio.Sources.Analytics.Agent.AppointmentMaking.Pages.DeafHelp;
using prinevio.Sources.Analytics.Agent.AppointmentMaking.Pages.Summary;
using prinevio.Sources.Analytics.Agent.AppointmentMaking.Pages.Subjects;
using prinevio.Sources.Analytics.Agent.AppointmentMaking.Pages.TimeSlotOrAgencyChoice;
using prinevio.Sources.Analytics.Agent.AppointmentMaking.Pages.TimeSlotOrAgencyChoice.AgencyChoice;
using prinevio.Sources.Analytics.Agent.AppointmentMaking.Pages.TimeSlotOrAgencyChoice.NoTimeSlotAvailable;
using prinevio.Sources.Analytics.Agent.AppointmentMaking.Pages.TimeSlotOrAgencyChoice.TimeSlotChoice;
using prinevio.Sources.Analytics.Agent.AppointmentMaking.Pages.VisioPrerequisite;
using prinevio.Sources.Analytics.Agent.AppointmentMaking.Pages.CheckUserContactInfo;
using prinevio.Sources.Model.AppointmentMaking;
using prinevio.Sources.Pages.Agent.AppointmentMaking;
using prinevio.Sources.Pages.Agent.AppointmentMaking.Pages.AppointmentDetails;
using prinevio.Sources.Pages.Agent.AppointmentMaking.Pages.AppointmentDetails.Components;
using prinevio.Sources.Pages.Agent.AppointmentMaking.Pages.AppointmentTypeChoice;
using prinevio.Sources.Pages.Agent.AppointmentMaking.Pages.ClosedSubject;
using prinevio.Sources.Pages.Agent.AppointmentMaking.Pages.CommentAppointment;
using prinevio.Sources.Pages.Agent.AppointmentMaking.Pages.Confirmation;
using prinevio.Sources.Pages.Agent.AppointmentMaking.Pages.DeafHelper;
using prinevio.Sources.Pages.Agent.AppointmentMaking.Pages.Subjects;
using prinevio.Sources.Pages.Agent.AppointmentMaking.Pages.Subjects.Components;
using prinevio.Sources.Pages.Agent.AppointmentMaking.Pages.Summary;
using prinevio.Sources.Pages.Agent.AppointmentMaking.Pages.TimeSlotOrAgencyChoice;
using prinevio.Sources.Pages.Agent.AppointmentMaking.Pages.TimeSlotOrAgencyChoice.AgencyChoice;
using prinevio.Sources.Pages.Agent.AppointmentMaking.Pages.TimeSlotOrAgencyChoice.NoTimeSlotAvailable;
using prinevio.Sources.Pages.Agent.AppointmentMaking.Pages.TimeSlotOrAgencyChoice.TimeSlotChoice;
using prinevio.Sources.Pages.Agent.AppointmentMaking.Pages.VisioPrerequisite;
using prinevio.Sources.Pages.Agent.AppointmentMaking.Pages.CheckUserContactInfo;
using prinevio.Sources.Services.AppointmentMaking;
using prinevio.Sources.Services.AppointmentMaking.ActionSheets;
using prinevio.Sources.Services.AppointmentMaking.Assemblers;
using prinevio.Sources.Services.AppointmentMaking.Calendar;
using NormeZo.CrossDevice;
using NormeZo.CrossDevice.Composers;
using NormeZo.Net;

namespace prinevio.Sources.Bootstrap.Modules
{
    /// <summary>
    /// Autofac module whose registrations take effect when the module is passed to
    /// ContainerBuilder.RegisterModule, which calls Load below.
    /// </summary>
    public class AppointmentMakingModule : Autofac.Module
    {
        /// <summary>
        /// Key shared by the named inner service registration and the decorator that wraps it. Both
        /// uses must carry the same string, or the decorator finds no named registration to wrap.
        /// </summary>
        private const string INNER_APPOINTMENT_MAKING_SERVICE = "innerAppointmentMakingService";

        /// <summary>
        /// Adds every registration to the builder in one pass. Each service interface is bound once
        /// here, while all the Follow configurers are also exposed as IStartable, which Autofac
        /// gathers as a collection rather than one default.
        /// </summary>
        protected override void Load(ContainerBuilder builder)
        {
            // Autofac's own Module.Load adds no registrations, so the registrations below do not
            // rely on this call.
            base.Load(builder);

            // Assemblers
            builder.RegisterType<AlreadyPlannedAppointmentAssembler>().As<IAlreadyPlannedAppointmentAssembler>().SingleInstance();
            // Assemblers are singletons, so one instance serves every consumer, and any field an
            // assembler keeps is shared across all of them.
            builder.RegisterType<AppointmentRequestAssembler>().As<IAppointmentRequestAssembler>().SingleInstance();
            builder.RegisterType<AppointmentAssembler>().As<IAppointmentAssembler>().SingleInstance();
            builder.RegisterType<ConfigPrdvlAssembler>().As<IConfigPrdvlAssembler>().SingleInstance();
            builder.RegisterType<HasAccessAssembler>().As<IHasAccessAssembler>().SingleInstance();
            builder.RegisterType<NextAppointmentsAssembler>().As<INextAppointmentsAssembler>().SingleInstance();
            builder.RegisterType<PlanningAssembler>().As<IPlanningAssembler>().SingleInstance();
            builder.RegisterType<SubjectAssembler>().As<ISubjectAssembler>().SingleInstance();
            builder.RegisterType<UserContactInfoAssembler>().As<IUserContactInfoAssembler>().SingleInstance();
            builder.RegisterType<AppointmentCancelReasonAssembler>().As<IAppointmentCancelReasonAssembler>().SingleInstance();

            // Analytics
            builder.RegisterType<FollowCheckUserContactInfoAnalyticsConfigurer>().AsSelf().As<IStartable>().SingleInstance();
            // Each Follow configurer is exposed as itself and as IStartable. Autofac calls Start
            // once on every IStartable when the container is built, so these run without any page
            // resolving them. Resolving one by its own type returns that same started singleton.
            builder.RegisterType<FollowDeafHelpAnalyticsConfigurer>().AsSelf().As<IStartable>().SingleInstance();
            builder.RegisterType<FollowSubjectsAnalyticsConfigurer>().AsSelf().As<IStartable>().SingleInstance();
            builder.RegisterType<FollowAppointmentTypeChoiceAnalyticsConfigurer>().AsSelf().As<IStartable>().SingleInstance();
            builder.RegisterType<FollowVisioPrerequisiteAnalyticsConfigurer>().AsSelf().As<IStartable>().SingleInstance();
            builder.RegisterType<FollowClosedSubjectAnalyticsConfigurer>().AsSelf().As<IStartable>().SingleInstance();
            builder.RegisterType<FollowTimeSlotOrAgencyChoiceAnalyticsConfigurer>().AsSelf().As<IStartable>().SingleInstance();
            builder.RegisterType<FollowAgencyChoiceAnalyticsConfigurer>().AsSelf().As<IStartable>().SingleInstance();
            builder.RegisterType<FollowTimeSlotChoiceAnalyticsConfigurer>().AsSelf().As<IStartable>().SingleInstance();
            builder.RegisterType<FollowCommentAppointmentAnalyticsConfigurer>().AsSelf().As<IStartable>().SingleInstance();
            builder.RegisterType<FollowAppointmentSummaryAnalyticsConfigurer>().AsSelf().As<IStartable>().SingleInstance();
            builder.RegisterType<FollowAppointmentConfirmationAnalyticsConfigurer>().AsSelf().As<IStartable>().SingleInstance();
            builder.RegisterType<FollowAppointmentDetailsAnalyticsConfigurer>().AsSelf().As<IStartable>().SingleInstance();

            // The Xiti configurers use AutoActivate instead. Autofac resolves each one once at
            // build time but calls no Start method, so whatever a Xiti configurer sets up has to
            // happen in its constructor. Being singletons, that single activation is also the
            // instance later resolves receive.
            builder.RegisterType<XitiCheckUserContactInfoAnalyticsConfigurer>().AsSelf().SingleInstance().AutoActivate();
            builder.RegisterType<XitiDeafHelpAnalyticsConfigurer>().AsSelf().SingleInstance().AutoActivate();
            builder.RegisterType<XitiSubjectsAnalyticsConfigurer>().AsSelf().SingleInstance().AutoActivate();
            builder.RegisterType<XitiAppointmentTypeChoiceAnalyticsConfigurer>().AsSelf().SingleInstance().AutoActivate();
            builder.RegisterType<XitiVisioPrerequisiteAnalyticsConfigurer>().AsSelf().SingleInstance().AutoActivate();
            builder.RegisterType<XitiClosedSubjectAnalyticsConfigurer>().AsSelf().SingleInstance().AutoActivate();
            builder.RegisterType<XitiTimeSlotOrAgencyChoiceAnalyticsConfigurer>().AsSelf().SingleInstance().AutoActivate();
            builder.RegisterType<XitiAgencyChoiceAnalyticsConfigurer>().AsSelf().SingleInstance().AutoActivate();
            // This Xiti configurer has no Follow registration in this module, so only the
            // AutoActivate path builds it.
            builder.RegisterType<XitiNoTimeSlotAvailableAnalyticsConfigurer>().AsSelf().SingleInstance().AutoActivate();
            builder.RegisterType<XitiTimeSlotChoiceAnalyticsConfigurer>().AsSelf().SingleInstance().AutoActivate();
            builder.RegisterType<XitiCommentAppointmentAnalyticsConfigurer>().AsSelf().SingleInstance().AutoActivate();
            builder.RegisterType<XitiAppointmentSummaryAnalyticsConfigurer>().AsSelf().SingleInstance().AutoActivate();
            builder.RegisterType<XitiAppointmentConfirmationAnalyticsConfigurer>().AsSelf().SingleInstance().AutoActivate();
            builder.RegisterType<XitiAppointmentDetailsAnalyticsConfigurer>().AsSelf().SingleInstance().AutoActivate();

            // Model
            builder.RegisterType<AppointmentMakingManager>().As<IAppointmentMakingManager>().SingleInstance();

            // Pages - Parent
            builder.RegisterType<AppointmentItemViewModelFactory>().As<IAppointmentItemViewModelFactory>().SingleInstance();

            // Pages - Check User Info
            builder.RegisterType<CheckUserContactInfoPageTracker>().As<ICheckUserContactInfoPageTracker>().SingleInstance();

            // Pages - DeafHelper
            builder.RegisterType<DeafHelperPageTracker>().As<IDeafHelperPageTracker>().SingleInstance();

            // Pages - Subject 
            builder.RegisterType<SubjectsPageTracker>().As<ISubjectsPageTracker>().SingleInstance();

            // Pages - Closed Subject 
            builder.RegisterType<ClosedSubjectPageTracker>().As<IClosedSubjectPageTracker>().SingleInstance();

            // Pages - Appointment Type Choice
            builder.RegisterType<AppointmentTypeChoicePageTracker>().As<IAppointmentTypeChoicePageTracker>().SingleInstance();

            // Pages - Visio Pre-requisite
            builder.RegisterType<VisioPrerequisitePageTracker>().As<IVisioPrerequisitePageTracker>().SingleInstance();

            // Pages - Time slot or agency choice
            builder.RegisterType<TimeSlotOrAgencyChoicePageTracker>().As<ITimeSlotOrAgencyChoicePageTracker>().SingleInstance();

            // Pages - Comment appointment
            builder.RegisterType<CommentAppointmentPageTracker>().As<ICommentAppointmentPageTracker>().SingleInstance();

            // Pages - Appointment Summary
            builder.RegisterType<AppointmentSummaryPageTracker>().As<IAppointmentSummaryPageTracker>().SingleInstance();

            // Pages - Appointment Confirmation
            builder.RegisterType<AppointmentConfirmationPageTracker>().As<IAppointmentConfirmationPageTracker>().SingleInstance();

            // Pages - Appointment details
            builder.RegisterType<AppointmentDetailsPageTracker>().As<IAppointmentDetailsPageTracker>().SingleInstance();

            // Services

            // Services - Calendar
            builder.RegisterType<AppointmentCalendarEventsInSettingsCache>().As<IAppointmentCalendarEventsCache>().SingleInstance();
            // No SingleInstance here, so Autofac creates a new builder for each component that
            // depends on IAppointmentCalendarEventBuilder. A singleton consumer, such as the
            // calendar service below, receives one builder at construction and keeps that same
            // builder for the container's lifetime.
            builder.RegisterType<AppointmentCalendarEventBuilder>().As<IAppointmentCalendarEventBuilder>();

            // Services - AppointmentMaking
            builder.RegisterType<AppointmentMakingService>().Named<IAppointmentMakingService>(INNER_APPOINTMENT_MAKING_SERVICE)
                       .SingleInstance();

            // The lambda receives the named inner AppointmentMakingService as inner and returns a
            // CachedAppointmentMakingService built around it. The cache and the messenger come
            // from the container at that moment, so resolving the decorated service fails if
            // either is not registered. The result is exposed unnamed and as a singleton, so every
            // consumer of IAppointmentMakingService shares one wrapper around one inner service.
            builder.RegisterDecorator<IAppointmentMakingService>(
                (ctx, inner) => new CachedAppointmentMakingService(inner, ctx.Resolve<NormeZo.Cache.ICache>(), ctx.Resolve<GalaSoft.MvvmLight.Messaging.IMessenger>()),
                                                                 INNER_APPOINTMENT_MAKING_SERVICE)
                       .As<IAppointmentMakingService>().SingleInstance();

            // The ResolvedParameter matches any constructor parameter whose type is IHttpService
            // and fills it from the registration named BasicHttpService, not from the default
            // IHttpService registration. Other constructor parameters are resolved normally. For a
            // constructor taking an IHttpService and an ICache, only the IHttpService argument is
            // redirected. Resolution fails if no IHttpService is registered under that name.
            builder.RegisterType<AppointmentMakingPdfService>()
                   .As<IAppointmentMakingPdfService>()
                   .WithParameter(
                       new ResolvedParameter(
                           (pi, ctx) => pi.ParameterType == typeof(IHttpService),
                           (pi, ctx) => ctx.ResolveNamed<IHttpService>("BasicHttpService")))
                   .SingleInstance();

            // One shared popup service instance for every page that shows appointment-making
            // popups.
            builder.RegisterType<AppointmentMakingPopupService>().As<IAppointmentMakingPopupService>()
                .SingleInstance();

            // ActionSheets
            builder.RegisterType<SelectSubSubjectActionSheetService>().As<ISelectSubSubjectActionSheetService>().SingleInstance();
            // Grouped with the action sheets but bound like the other services, as one shared
            // instance per container.
            builder.RegisterType<AppointmentMakingCalendarService>().As<IAppointmentMakingCalendarService>().SingleInstance();
            builder.RegisterType<SelectCancelReasonActionSheetService>().As<ISelectCancelReasonActionSheetService>().SingleInstance();

            // Services - CrossDevice
            builder.RegisterInstance(CrossDeviceService.CalendarEventComposer).As<ICalendarEventComposerService>().SingleInstance();

            // ViewModels - Parent
            builder.RegisterType<AppointmentMakingViewModel>().As<IAppointmentMakingViewModel>().SingleInstance();

            // ViewModels - Check User Info
            builder.RegisterType<CheckUserContactInfoViewModel>().As<ICheckUserContactInfoViewModel>().SingleInstance();

            // ViewModels - DeafHelper
            builder.RegisterType<DeafHelperViewModel>().As<IDeafHelperViewModel>().SingleInstance();

            // ViewModels - Subject
            builder.RegisterType<SubjectViewModel>().As<ISubjectViewModel>().SingleInstance();
            // These subject view models are singletons, so each consumer that resolves
            // ISubjectsViewModel, ISubSubjectViewModel or ISelectSubSubjectActionSheetViewModel
            // receives the same object. Each consumer sees any state left on it by earlier users.
            builder.RegisterType<SubjectsViewModel>().As<ISubjectsViewModel>().SingleInstance();
            builder.RegisterType<SubSubjectViewModel>().As<ISubSubjectViewModel>().SingleInstance();
            // The sub-subject action sheet view model is shared in the same way as the subject
            // view models above.
            builder.RegisterType<SelectSubSubjectActionSheetViewModel>().As<ISelectSubSubjectActionSheetViewModel>().SingleInstance();

            // ViewModels - Appointment Type Choice
            builder.RegisterType<AppointmentTypeChoiceViewModel>().As<IAppointmentTypeChoiceViewModel>().SingleInstance();

            // ViewModels - Visio Pre-requisite
            builder.RegisterType<VisioPrerequisiteViewModel>().As<IVisioPrerequisiteViewModel>();

            // ViewModels - Closed Subject
            builder.RegisterType<ClosedSubjectViewModel>().As<IClosedSubjectViewModel>().SingleInstance();

            // ViewModels - Time slot or agency choice
            builder.RegisterType<TimeSlotOrAgencyChoiceViewModel>().As<ITimeSlotOrAgencyChoiceViewModel>();
            // These view models have no SingleInstance, so each resolve creates a fresh instance
            // and no state carries over between resolves. A singleton that takes one through its
            // constructor still keeps the instance it was given for as long as it lives.
            builder.RegisterType<NoTimeSlotAvailableViewModel>().As<INoTimeSlotAvailableViewModel>();
            // The time slot choice view model is also created anew on each resolve.
            builder.RegisterType<TimeSlotChoiceViewModel>().As<ITimeSlotChoiceViewModel>();
            // The agency choice view model follows the same per-dependency lifetime as the other
            // time slot or agency view models.
            builder.RegisterType<AgencyChoiceViewModel>().As<IAgencyChoiceViewModel>();

            // ViewModels - Comment appointment
            builder.RegisterType<CommentAppointmentViewModel>().As<ICommentAppointmentViewModel>().SingleInstance();

            // ViewModels - Appointment Summary
            builder.RegisterType<AppointmentSummaryViewModel>().As<IAppointmentSummaryViewModel>().SingleInstance();

            // ViewModels - Appointment Confirmation
            builder.RegisterType<AppointmentConfirmationViewModel>().As<IAppointmentConfirmationViewModel>().SingleInstance();

            // ViewModels - Appointment details
            builder.RegisterType<AppointmentDetailsViewModel>().As<IAppointmentDetailsViewModel>().SingleInstance();

            // ViewModels - Appointment details - Components
            builder.RegisterType<CancelReasonsActionSheetViewModel>()
                   .AsSelf()
                   .SingleInstance();
        }
    }
}
