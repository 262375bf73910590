/*
 * Extends the library rating module with the app's mail composer configuration and its own rating
 * configuration and popup display services.
 */
using Autofac;
using SeldeTo.Rating.Services.Message.Popup.Display;
using prinevio.Sources.Services.Popups.Rating;
using prinevio.Sources.Services.Popups.Rating.Popup;

namespace prinevio.Sources.Bootstrap.Modules
{
    public class RatingModule : SeldeTo.Rating.Autofac.RatingModule
    {
        /// <summary>
        /// The configuration is set in the constructor so that it is already in place when
        /// base.Load runs.
        /// </summary>
        public RatingModule()
        {
            //Custom services
            RatingMailComposerConfiguration = new Services.Popups.Rating.Popup.RatingMailComposerConfiguration();
        }

        protected override void Load(ContainerBuilder builder)
        {
            base.Load(builder);

            // These are registered after base.Load. If the base module registers the same
            // interfaces, Autofac returns these later registrations as the defaults.
            builder.RegisterType<RatingConfigurationService>().As<IRatingConfigurationService>().SingleInstance();

            builder.RegisterType<RatingPopupDisplayService>().As<IRatingPopupDisplayService>().SingleInstance();

        }
    }
}
