/*
 * Registers the shared platform services exposed by CrossDeviceService in an Autofac container,
 * each under its own interface. Each registration is guarded by one flag of Config, so callers
 * choose which services the container offers. The module adds registrations only when Autofac
 * loads it, so Config has to be set before then.
 */
using NormeZo.CrossDevice.Composers;
using NormeZo.CrossDevice.Info;
using Autofac;
using NormeZo.CrossDevice.Maps;
using NormeZo.CrossDevice.Settings;
using NormeZo.CrossDevice.StatusBar;

namespace NormeZo.CrossDevice.Autofac
{
    public class CrossDeviceModule : Module
    {
        /// <summary>
        /// Defaults to All, so every service is registered unless this is narrowed. None registers
        /// nothing, because HasFlag with a nonzero flag is false when no bits are set. Infos (value
        /// 30, bits 1 to 4) passes only the first four checks below.
        /// </summary>
        public CrossDeviceModuleConfiguration Config { get; set; } = CrossDeviceModuleConfiguration.All;

        /// <summary>
        /// Each check is independent, so any mix of flags works. HasFlag is true only when every
        /// bit of its argument is also set in Config. This means a group value such as Composers
        /// enables each of its members.
        /// </summary>
        protected override void Load(ContainerBuilder builder)
        {
            if (Config.HasFlag(CrossDeviceModuleConfiguration.AppInfo))
            {
                // The property is read once, when the module loads. Autofac then returns that same
                // object for every resolve of the interface.
                builder.RegisterInstance(CrossDeviceService.AppInfo)
                       .As<IApplicationInformationsService>()
                       .SingleInstance();
            }

            if (Config.HasFlag(CrossDeviceModuleConfiguration.DeviceInfo))
            {
                builder.RegisterInstance(CrossDeviceService.DeviceInfo)
                       .As<IDeviceInformationsService>()
                       .SingleInstance();
            }

            if (Config.HasFlag(CrossDeviceModuleConfiguration.DisplayInfo))
            {
                builder.RegisterInstance(CrossDeviceService.DisplayInfo)
                       .As<IDisplayInformationsService>()
                       .SingleInstance();
            }

            if (Config.HasFlag(CrossDeviceModuleConfiguration.DeviceIdentifier))
            {
                builder.RegisterInstance(CrossDeviceService.DeviceIdentifierChecker)
                       .As<IDeviceIdentifierCheckerService>()
                       .SingleInstance();
            }

            if (Config.HasFlag(CrossDeviceModuleConfiguration.Device))
            {
                builder.RegisterInstance(CrossDeviceService.Device)
                       .As<IDeviceService>()
                       .SingleInstance();
            }

            if (Config.HasFlag(CrossDeviceModuleConfiguration.DeviceSettings))
            {
                builder.RegisterInstance(CrossDeviceService.DeviceSettings)
                       .As<IDeviceSettingsService>()
                       .SingleInstance();
            }

            if (Config.HasFlag(CrossDeviceModuleConfiguration.Map))
            {
                builder.RegisterInstance(CrossDeviceService.Map)
                       .As<IMapService>()
                       .SingleInstance();
            }

            if (Config.HasFlag(CrossDeviceModuleConfiguration.MailComposer))
            {
                builder.RegisterInstance(CrossDeviceService.MailComposer)
                       .As<IMailComposerService>()
                       .SingleInstance();
            }

            if (Config.HasFlag(CrossDeviceModuleConfiguration.TextMessageComposer))
            {
                builder.RegisterInstance(CrossDeviceService.TextMessageComposer)
                       .As<ITextMessageComposerService>()
                       .SingleInstance();
            }
            
            if (Config.HasFlag(CrossDeviceModuleConfiguration.StatusBar))
            {
                // StatusBar is covered by both Others and All, so either group enables this
                // registration.
                builder.RegisterInstance(CrossDeviceService.StatusBar)
                       .As<IStatusBarService>()
                       .SingleInstance();
            }
        }
    }
}
