/*
 * Registers the enriched actualization feature: its service, assemblers, factories, models,
 * managers and dialog services, all as singletons mapped to their interfaces. Two pieces are
 * layered: the actualization service is wrapped by a caching decorator that also takes the
 * messenger, and the attachment upload manager is wrapped by a decorator driven by app
 * configuration and dialogs; in both, the inner type is registered only under a private key. The
 * PDF download service gets a named HTTP service, and the status-info update model registers
 * itself with the retry manager when it is created.
 */
using Autofac;
using Autofac.Core;
using Autofac.Features.ResolveAnything;
using GalaSoft.MvvmLight.Messaging;
using SeldeTo.Core.ActionsManager;
using Plugin.Settings.Abstractions;
using prinevio.Sources.Model.Configuration;
using prinevio.Sources.Model.EnrichedActualization;
using prinevio.Sources.Model.EnrichedActualization.AnswerDetail.MyActivities.ActivityPeriod;
using prinevio.Sources.Model.EnrichedActualization.AnswerDetail.MyActivities.PreloadedActivities;
using prinevio.Sources.Model.EnrichedActualization.JobSearch;
using prinevio.Sources.Model.EnrichedActualization.Managers;
using prinevio.Sources.Model.EnrichedActualization.Statements.MyOtherActions;
using prinevio.Sources.Model.EnrichedActualization.StatusInfo;
using prinevio.Sources.Model.EnrichedActualization.Steps;
using prinevio.Sources.Model.EnrichedActualization.Upload;
using prinevio.Sources.Model.Manager;
using prinevio.Sources.Pages.EnrichedActualization.MyActivities.Edition.Autocomplete;
using prinevio.Sources.Pages.EnrichedActualization.SpecialSituations.Components.SpecialSituationItem;
using prinevio.Sources.Pages.EnrichedActualization.Summary.Components.SpecialSituations.Components.SpecialSituationItem;
using prinevio.Sources.Services.EnrichedActualization;
using prinevio.Sources.Services.EnrichedActualization.ActionSheets;
using prinevio.Sources.Services.EnrichedActualization.Assemblers.Activities;
using prinevio.Sources.Services.EnrichedActualization.Assemblers.Declaration;
using prinevio.Sources.Services.EnrichedActualization.Assemblers.MyJobSearch;
using prinevio.Sources.Services.EnrichedActualization.Assemblers.MyJobSearch.Attributes;
using prinevio.Sources.Services.EnrichedActualization.Assemblers.MyJobSearchReferential;
using prinevio.Sources.Services.EnrichedActualization.Assemblers.Statements.SpecialSituations;
using prinevio.Sources.Services.EnrichedActualization.Assemblers.Steps;
using prinevio.Sources.Services.EnrichedActualization.Popups;
using prinevio.Sources.Services.EnrichedActualization.Assemblers;
using NormeZo.Cache;
using NormeZo.Dialogs;
using NormeZo.Net;
using prinevio.Sources.Services.EnrichedActualization.Assemblers.AnswerDetail.SpecialSituations;

namespace prinevio.Sources.Bootstrap.Modules
{
    public class EnrichedActualizationModule : Module
    {
        /// <summary>
        /// Keys that hide the undecorated implementations; each must match the key passed to its
        /// RegisterDecorator call, or the decorator has no inner component to wrap.
        /// </summary>
        private const string INNER_ACTUALIZATION_SERVICE = "innerEnrichedActualizationService";
        private const string INNER_UPLOAD_MANAGER = "innerEnrichedActualizationAttachmentUploadManager";

        protected override void Load(ContainerBuilder builder)
        {
            base.Load(builder);

            // EnrichedActualization services
            builder.RegisterType<EnrichedActualizationService>()
                .Named<IEnrichedActualizationService>(INNER_ACTUALIZATION_SERVICE)
                .SingleInstance();

            // Resolving IEnrichedActualizationService returns this caching wrapper. Because the
            // wrapper is a singleton while ICache is registered per dependency, it resolves its
            // own cache once and keeps it for the container's lifetime; IMessenger is the shared
            // Messenger.Default registered in ExternalBindingsModule.
            builder.RegisterDecorator<IEnrichedActualizationService>(
                    (ctx, inner) => new CachedEnrichedActualizationService(
                        inner, 
                        ctx.Resolve<ICache>(), 
                        ctx.Resolve<IMessenger>()
                    ),
                    INNER_ACTUALIZATION_SERVICE)
                .As<IEnrichedActualizationService>()
                .SingleInstance();

            // The resolved parameter matches any constructor parameter typed IHttpService and
            // fills it with the registration named BasicHttpService instead of the default one;
            // other parameters resolve normally. Without a BasicHttpService registration,
            // resolving this service throws.
            builder.RegisterType<DacPdfDownloadService>()
                .WithParameter( 
                    new ResolvedParameter(
                        (pi, ctx) => pi.ParameterType == typeof(IHttpService), 
                        (pi, ctx) => ctx.ResolveNamed<IHttpService>("BasicHttpService")
                    )
                 )
                .As<IDacPdfDownloadService>()
                .SingleInstance();


            // EnrichedActualization assemblers
            builder.RegisterType<EnrichedActualizationDeclarationAssembler>()
                .As<IEnrichedActualizationDeclarationAssembler>()
                .SingleInstance();

            // Each assembler and factory here is a singleton, so any dependency it takes in its
            // constructor is held for the container's lifetime; a per-dependency service injected
            // into one of them behaves as a single instance.
            builder.RegisterType<SpecialSituationsStepAssembler>()
                .As<ISpecialSituationsStepAssembler>()
                .SingleInstance();

            builder.RegisterType<ActivityPeriodAnswerDetailAssembler>()
                .As<IActivityPeriodAnswerDetailAssembler>()
                .SingleInstance();
            
            builder.RegisterType<PreloadedActivityAssembler>()
                .As<IPreloadedActivityAssembler>()
                .SingleInstance();
            
            builder.RegisterType<ActivitiesAssembler>()
                .As<IActivitiesAssembler>()
                .SingleInstance();
            
            // The referential assemblers and the job-search ones below come in parallel sets of
            // category, question, detail and attribute, each mapped to its own interface.
            builder.RegisterType<ReferentialAssembler>()
                .As<IReferentialAssembler>()
                .SingleInstance();
            
            builder.RegisterType<ReferentialCategoryAssembler>()
                .As<IReferentialCategoryAssembler>()
                .SingleInstance();
            
            builder.RegisterType<ReferentialQuestionAssembler>()
                .As<IReferentialQuestionAssembler>()
                .SingleInstance();
            
            builder.RegisterType<ReferentialDetailAssembler>()
                .As<IReferentialDetailAssembler>()
                .SingleInstance();
            
            builder.RegisterType<ReferentialAttributeAssembler>()
                .As<IReferentialAttributeAssembler>()
                .SingleInstance();
            
            builder.RegisterType<ReferentialAttributeChoiceAssembler>()
                .As<IReferentialAttributeChoiceAssembler>()
                .SingleInstance();
            
            builder.RegisterType<JobSearchActionsAssembler>()
                .As<IJobSearchActionsAssembler>()
                .SingleInstance();

            builder.RegisterType<JobSearchCategoryAssembler>()
                .As<IJobSearchCategoryAssembler>()
                .SingleInstance();

            builder.RegisterType<JobSearchQuestionAssembler>()
                .As<IJobSearchQuestionAssembler>()
                .SingleInstance();

            builder.RegisterType<JobSearchDetailAssembler>()
                .As<IJobSearchDetailAssembler>()
                .SingleInstance();
            
            builder.RegisterType<JobSearchAttributeAssembler>()
                .As<IJobSearchAttributeAssembler>()
                .SingleInstance();

            // As a singleton, this context is one object shared by every component that takes
            // IJobSearchContext, so anything stored in it is visible to all of them.
            builder.RegisterType<JobSearchContext>()
                .As<IJobSearchContext>()
                .SingleInstance();
            
            builder.RegisterType<MyOtherActionsAssembler>()
               .As<IMyOtherActionsAssembler>()
               .SingleInstance();

            builder.RegisterType<MyOtherActionsStatementFactory>()
               .As<IMyOtherActionsStatementFactory>()
               .SingleInstance();

            builder.RegisterType<TrainingAndInternshipStatementAssembler>()
                .As<ITrainingAndInternshipStatementAssembler>()
                .SingleInstance();

            builder.RegisterType<SickAndBirthStatementAssembler>()
                .As<ISickAndBirthStatementAssembler>()
                .SingleInstance();

            builder.RegisterType<DisabilityAndRetirementStatementAssembler>()
                .As<IDisabilityAndRetirementStatementAssembler>()
                .SingleInstance();

            // The plain and preloaded special-situation assemblers are separate registrations,
            // each resolving to its own singleton.
            builder.RegisterType<SpecialSituationAssembler>()
                .As<ISpecialSituationAssembler>()
                .SingleInstance();

            builder.RegisterType<PreloadedSpecialSituationAssembler>()
                .As<IPreloadedSpecialSituationAssembler>()
                .SingleInstance();

            builder.RegisterType<SpecialSituationItemViewModelFactory>()
                .As<ISpecialSituationItemViewModelFactory>()
                .SingleInstance();

            builder.RegisterType<SpecialSituationSummaryItemViewModelFactory>()
                .As<ISpecialSituationSummaryItemViewModelFactory>()
                .SingleInstance();

            builder.RegisterType<ToSendAttachmentAssembler>()
                .As<IToSendAttachmentAssembler>()
                .SingleInstance();

            // EnrichedActualization Models 
            builder.RegisterType<EnrichedActualizationModel>()
                .As<IEnrichedActualizationModel>()
                .SingleInstance();

            builder.RegisterType<EnrichedActualizationAttachmentUploadModel>()
                .As<IEnrichedActualizationAttachmentUploadModel>()
                .SingleInstance();

            // These factories sit beside the assemblers registered earlier, each under its own
            // interface, so either can be injected without the other.
            builder.RegisterType<EnrichedActualizationStepFactory>()
                .As<IEnrichedActualizationStepFactory>()
                .SingleInstance();

            builder.RegisterType<ActivityPeriodAnswerDetailFactory>()
                .As<IActivityPeriodAnswerDetailFactory>()
                .SingleInstance();

            builder.RegisterType<PreloadedActivityFactory>()
                .As<IPreloadedActivityFactory>()
                .SingleInstance();

            // Registered only by name, so the configuration-driven decorator below is what
            // consumers receive.
            builder.RegisterType<EnrichedActualizationAttachmentUploadManager>()
                .Named<IEnrichedActualizationAttachmentUploadManager>(INNER_UPLOAD_MANAGER)
                .SingleInstance();

            // Wraps the keyed upload manager with one that also takes the app configuration
            // manager and dialog manager; IAppConfigurationManager is the singleton from
            // ConfigurationModule, so both modules must be loaded into the same container.
            builder.RegisterDecorator<IEnrichedActualizationAttachmentUploadManager>(
                    (ctx, inner) => new EnrichedActualizationConfigDrivenAttachmentUploadManager(
                        inner,
                        ctx.Resolve<IAppConfigurationManager>(),
                        ctx.Resolve<IDialogManager>()
                    ),
                    INNER_UPLOAD_MANAGER)
                .As<IEnrichedActualizationAttachmentUploadManager>()
                .SingleInstance();

            builder.RegisterType<ActivityPeriodAnswerDetailComparator>()
                .As<IActivityPeriodAnswerDetailComparator>()
                .SingleInstance();
            
            builder.RegisterType<ActivityPeriodAutocompleteStrategy>()
                .As<IActivityPeriodAutocompleteStrategy>()
                .SingleInstance();

            // Services
            builder.RegisterType<EnrichedActualizationPopupService>()
                .As<IEnrichedActualizationPopupService>()
                .SingleInstance();
            
            builder.RegisterType<SelectChoiceActionSheetService>()
                .As<ISelectChoiceActionSheetService>()
                .SingleInstance();
            
            builder.RegisterType<UploadAttachmentDialogService>()
                .As<IUploadAttachmentDialogService>()
                .SingleInstance();

            // OnActivated runs once, right after this singleton is first created, so the model is
            // handed to the retry manager only when something first resolves it; until then it is
            // not registered there.
            builder.RegisterType<EnrichedActualizationStatusInfoUpdateModel>()
                .As<IEnrichedActualizationStatusInfoUpdateModel>()
                .OnActivated(h =>
                {
                    // Resolved from the activation context, so the retry manager must be
                    // registered in the same container or activating the model throws.
                    var manager = h.Context.Resolve<IUpdatableModelRetryManager>();
                    // Passes the newly built instance, the same one every later resolve returns.
                    manager.Register(h.Instance);
                })
                .SingleInstance();

            // Registered independently of the model above; resolving this manager triggers the
            // model's OnActivated hook only if its constructor takes
            // IEnrichedActualizationStatusInfoUpdateModel.
            builder.RegisterType<EnrichedActualizationStatusInfoUpdateManager>()
                .As<IEnrichedActualizationStatusInfoUpdateManager>()
                .SingleInstance();

            builder.RegisterType<DacPdfDownloadManager>()
                .As<IDacPdfDownloadManager>()
                .SingleInstance();
        }
    }
}
