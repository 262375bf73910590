/*
 * Autofac module that registers two singletons: a RatingPopupService exposed as both
 * IRatingMessageService and IRatingPopupService, and a RatingService exposed as IRatingService
 * that takes its message service from the container. The popup registration is skipped entirely
 * when RatingPopupConfiguration is null. Each device-level dependency of the popup service comes
 * from the container if registered, and otherwise from the static CrossDeviceService members.
 */
using Autofac;
using SeldeTo.Rating.Autofac;
using SeldeTo.Rating.Services;
using SeldeTo.Rating.Services.Message;
using SeldeTo.Rating.Services.Message.Popup;
using SeldeTo.Rating.Services.Message.Popup.Configuration;
using SeldeTo.Rating.Triggers.Repository;
using Plugin.Settings;
using NormeZo.CrossDevice;

namespace SeldeTo.Rating.Autofac
{
    public class RatingModule : Module
    {
        /// <summary>
        /// Write-only from outside and starts as an empty DefaultRatingPopupConfiguration. The
        /// registration lambda reads it when the service is first resolved, not during Load.
        /// </summary>
        public IRatingPopupConfiguration RatingPopupConfiguration
        {
            private get;
            set;
        } = new DefaultRatingPopupConfiguration();

        protected override void Load(ContainerBuilder builder)
        {
            base.Load(builder);

            if (RatingPopupConfiguration != null)
            {
                builder.Register(c =>
                    {
                        var dialogManager = c.Resolve<NormeZo.Dialogs.IDialogManager>();
                        // Container registrations take precedence over the CrossDeviceService
                        // statics. IDialogManager above has no such fallback, so it must be
                        // registered.
                        var mailComposerService = c.ResolveOrElse(() => CrossDeviceService.MailComposer);
                        var devicelInformationService = c.ResolveOrElse(() => CrossDeviceService.DeviceInfo);
                        var applicationInformationService = c.ResolveOrElse(() => CrossDeviceService.AppInfo);
                        var deviceService = c.ResolveOrElse(() => CrossDeviceService.Device);

                        return new RatingPopupService(RatingPopupConfiguration,
                            dialogManager,
                            mailComposerService,
                            devicelInformationService,
                            applicationInformationService,
                            deviceService);
                    })
                    .As<IRatingMessageService, IRatingPopupService>()
                    .SingleInstance();
            }

            builder.Register(RatingServiceFactory)
                .As<IRatingService>()
                .SingleInstance();
        }

        private static RatingService RatingServiceFactory(IComponentContext c)
        {
            // If the popup registration was skipped, this needs some other IRatingMessageService
            // registration, or Autofac throws when resolving.
            var ratingMessageService = c.Resolve<IRatingMessageService>();
            var triggerRepository = new TriggerRepository(CrossSettings.Current);
            return new RatingService(ratingMessageService, triggerRepository);
        }
    }
}
