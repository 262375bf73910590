/*
 * Registers the shared service objects exposed by CrossDeviceService in an Autofac container, one
 * registration for each flag set in Config. Load first passes EnableStyleableStatusBarService to
 * the status bar setup. It then checks each flag in turn and registers the matching
 * CrossDeviceService property as a single instance under its interface. When the Font flag is set,
 * a non-empty CustomIosFonts dictionary is also copied onto the font service. Left at its default
 * of All, Config registers every service, and None registers nothing.
 */
using System.Collections.Generic;
using Autofac;
using System.Linq;
using NormeZo.CrossDevice.Fonts;

namespace NormeZo.CrossDevice.Autofac
{
    public class CrossDeviceModule : Module
    {
        /// <summary>
        /// Flags combine with |, so Infos | Font registers the four info services plus the font
        /// service.
        /// </summary>
        public CrossDeviceModuleConfiguration Config { get; set; } = CrossDeviceModuleConfiguration.All;
        /// <summary>
        /// Passed to InitializeStatusBarService on every Load, whether or not the StatusBar flag is
        /// set.
        /// </summary>
        public bool EnableStyleableStatusBarService { get; set; }
        /// <summary>
        /// Applied only when the Font flag is set and the dictionary holds at least one entry; null
        /// or empty leaves the font service's own value untouched.
        /// </summary>
        public Dictionary<FontFamilyType, string> CustomIosFonts { get; set; }

        protected override void Load(ContainerBuilder builder)
        {
            base.Load(builder);
            // Runs before any registration, so it happens before CrossDeviceService.StatusBar is
            // read further down.
            CrossDeviceService.InitializeStatusBarService(EnableStyleableStatusBarService);

            // HasFlag is true only when every bit of its argument is set in Config, so each
            // single-bit check here is independent of the others.
            if (Config.HasFlag(CrossDeviceModuleConfiguration.AppInfo))
            {
                // RegisterInstance takes the object the property returns at Load time, and
                // SingleInstance makes every resolve of the interface yield that same object.
                builder.RegisterInstance(CrossDeviceService.AppInfo)
                       .As<Info.IApplicationInformationsService>()
                       .SingleInstance();
            }

            if (Config.HasFlag(CrossDeviceModuleConfiguration.DeviceInfo))
            {
                builder.RegisterInstance(CrossDeviceService.DeviceInfo)
                       .As<Info.IDeviceInformationsService>()
                       .SingleInstance();
            }

            if (Config.HasFlag(CrossDeviceModuleConfiguration.DisplayInfo))
            {
                builder.RegisterInstance(CrossDeviceService.DisplayInfo)
                       .As<Info.IDisplayInformationsService>()
                       .SingleInstance();
            }

            // ScreenArea belongs to the Others group of the configuration enum, even though its
            // interface lives in the Info namespace.
            if (Config.HasFlag(CrossDeviceModuleConfiguration.ScreenArea))
            {
                builder.RegisterInstance(CrossDeviceService.ScreenArea)
                       .As<Info.IScreenAreaService>()
                       .SingleInstance();
            }

            if (Config.HasFlag(CrossDeviceModuleConfiguration.DeviceIdentifier))
            {
                builder.RegisterInstance(CrossDeviceService.DeviceIdentifierChecker)
                       .As<Info.IDeviceIdentifierCheckerService>()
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
                       .As<Settings.IDeviceSettingsService>()
                       .SingleInstance();
            }

            if (Config.HasFlag(CrossDeviceModuleConfiguration.Map))
            {
                builder.RegisterInstance(CrossDeviceService.Map)
                       .As<Maps.IMapService>()
                       .SingleInstance();
            }

            if (Config.HasFlag(CrossDeviceModuleConfiguration.MailComposer))
            {
                builder.RegisterInstance(CrossDeviceService.MailComposer)
                       .As<Composers.IMailComposerService>()
                       .SingleInstance();
            }

            if (Config.HasFlag(CrossDeviceModuleConfiguration.TextMessageComposer))
            {
                builder.RegisterInstance(CrossDeviceService.TextMessageComposer)
                       .As<Composers.ITextMessageComposerService>()
                       .SingleInstance();
            }

            if (Config.HasFlag(CrossDeviceModuleConfiguration.StatusBar))
            {
                builder.RegisterInstance(CrossDeviceService.StatusBar)
                       .As<StatusBar.IStatusBarService>()
                       .SingleInstance();
            }

            if (Config.HasFlag(CrossDeviceModuleConfiguration.WebView))
            {
                builder.RegisterInstance(CrossDeviceService.WebView)
                       .As<WebView.IWebViewService>()
                       .SingleInstance();
            }

            if (Config.HasFlag(CrossDeviceModuleConfiguration.Links))
            {
                builder.RegisterInstance(CrossDeviceService.Links)
                       .As<Links.ILinksService>()
                       .SingleInstance();
            }

            if (Config.HasFlag(CrossDeviceModuleConfiguration.CameraInfo))
            {
                builder.RegisterInstance(CrossDeviceService.CameraInfos)
                       .As<Camera.ICameraInformationsService>()
                       .SingleInstance();
            }

            if (Config.HasFlag(CrossDeviceModuleConfiguration.Font))
            {
                builder.RegisterInstance(CrossDeviceService.Font)
                       .As<IFontService>()
                       .SingleInstance();

                // The ?. turns a null dictionary into null, and comparing with true turns that
                // into false, so the assignment needs a non-null, non-empty map.
                if (CustomIosFonts?.Any() == true)
                {
                    CrossDeviceService.Font.CustomIosFonts = CustomIosFonts;
                }
            }
        }
    }
}
