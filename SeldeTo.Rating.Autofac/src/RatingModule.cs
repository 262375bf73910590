/*
 * Registers the rating services with an Autofac container builder, mostly as singletons.
 * RatingService receives IRatingMessageService, which the last registration maps to the shared
 * RatingPopupService. The display and comment registrations are added only when their
 * configuration properties are non-null at load time, so those properties must be set before the
 * module is loaded. Device, mail and app information services come from the container when
 * registered and otherwise from CrossDeviceService.
 */
using Autofac;
using Plugin.Settings;
using SeldeTo.Rating.Services;
using SeldeTo.Rating.Services.Message.Popup;
using SeldeTo.Rating.Services.Message.Popup.Actions.Comment;
using SeldeTo.Rating.Services.Message.Popup.Actions.Rate;
using SeldeTo.Rating.Services.Message.Popup.Configuration;
using SeldeTo.Rating.Services.Message.Popup.Display;
using NormeZo.CrossDevice;
using NormeZo.CrossDevice.Composers;
using NormeZo.CrossDevice.Info;
using NormeZo.Dialogs;

namespace SeldeTo.Rating.Autofac
{
    public class RatingModule : Module
    {
        /// <summary>
        /// Write-only from outside; setting it to null skips registering the popup display service.
        /// </summary>
        public IRatingDialogConfiguration RatingDialogPopupConfiguration { private get; set; } = new DefaultRatingDialogConfiguration();
        public IRatingMailComposerConfiguration RatingMailComposerConfiguration { private get; set; } = new DefaultRatingMailComposerConfiguration();
        public bool UseiOSNativeRating { private get; set; }

        protected override void Load(ContainerBuilder builder)
        {
            base.Load(builder);


            builder.Register(c =>
                   {
                       var messageService = c.Resolve<Services.Message.IRatingMessageService>();
                       // The trigger repository is built here over the cross-platform settings
                       // store rather than resolved, so it cannot be replaced through the
                       // container.
                       var repo = new Triggers.Repository.TriggerRepository(CrossSettings.Current);

                       return new RatingService(messageService, repo);
                   })
                   .As<IRatingService>()
                   .AsSelf()
                   .SingleInstance();

            if (RatingDialogPopupConfiguration != null)
            {
                // No lifetime is specified, so Autofac creates a new display service for each
                // resolution.
                builder.Register(c =>
                       {
                           var dialogManager = c.Resolve<IDialogManager>();

                           return new RatingDialogDisplayService(RatingDialogPopupConfiguration, dialogManager);
                       })
                       .As<Services.Message.Popup.Display.IRatingPopupDisplayService>();
            }

            if (RatingMailComposerConfiguration != null)
            {
                builder.Register(c =>
                       {
                           // Container registrations take precedence; CrossDeviceService is read
                           // only when the interface is not registered.
                           var mailComposer = c.ResolveOrElse<IMailComposerService>(() => CrossDeviceService.MailComposer);
                           var deviceInfo = c.ResolveOrElse<IDeviceInformationsService>(() => CrossDeviceService.DeviceInfo);
                           var appInfo = c.ResolveOrElse<IApplicationInformationsService>(() => CrossDeviceService.AppInfo);
                           var device = c.ResolveOrElse<IDeviceService>(() => CrossDeviceService.Device);

                           return new DefaultCommentAction(RatingMailComposerConfiguration, mailComposer, deviceInfo, appInfo, device);
                       })
                       .As<ICommentAction>()
                       .SingleInstance();
            }

            builder.Register(c =>
                   {
                       var device = c.ResolveOrElse<IDeviceService>(() => CrossDeviceService.Device);

                       return new DefaultRateAction(device);
                   })
                   .As<IRateAction>()
                   .SingleInstance();

            // One instance serves both interfaces and the concrete type, so RatingService and any
            // IRatingPopupService consumer share the same popup service.
            builder.RegisterType<RatingPopupService>()
                   .As<Services.Message.IRatingMessageService,
                         IRatingPopupService>()
                   .AsSelf()
                   .SingleInstance();
        }
    }
}
