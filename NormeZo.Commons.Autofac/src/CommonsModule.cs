/*
 * Wires shared services into an Autofac container as singletons. Load runs a component init,
 * registers a nested cross-device module built from this module's properties, then adds picker,
 * image-loader and optional mail services. The properties are read when Load runs, so they must be
 * set before then.
 */
using System.Collections.Generic;
using Autofac;
using NormeZo.Commons.Services;
using NormeZo.Commons.Services.Composers;
using NormeZo.Commons.Services.Dialogs;
using NormeZo.Commons.Services.Impl;
using NormeZo.CrossDevice;
using NormeZo.CrossDevice.Autofac;
using NormeZo.CrossDevice.Composers;
using NormeZo.CrossDevice.Fonts;
using Xamarin.Forms;

namespace NormeZo.Commons.Autofac
{
    public class CommonsModule : global::Autofac.Module
    {
        protected override void Load(ContainerBuilder builder)
        {
            CommonsComponentMain.Init();

            builder.RegisterModule(new CrossDeviceModule
            {
                Config = CrossDeviceConfig,
                CustomIosFonts = CustomIosFonts,
                EnableStyleableStatusBarService = EnableStyleableStatusBarService
            });
            // The lambda runs on first resolve, and SingleInstance caches that instance.
            builder.Register(c => DependencyService.Get<IPickerDialogService>(DependencyFetchTarget.GlobalInstance))
                   .As<IPickerDialogService>()
                   .SingleInstance();

            builder.RegisterType<ImageLoaderCacheService>()
                   .As<IImageLoaderCacheService>()
                   .SingleInstance();

            builder.Register(c => ImageLoaderService.Current)
                   .As<IImageLoaderService>()
                   .SingleInstance();

            // When false, this module registers nothing for the mail interfaces.
            if (UseAlternativeMailtoComposer)
            {
                // Both interfaces resolve to the same single instance.
                builder.Register(c => new AlternativeMailtoComposerService(CrossDeviceService.MailComposer, CrossDeviceService.Device))
                       .As<IMailComposerService>()
                       .As<IMailtoComposerService>()
                       .SingleInstance();
            }
        }

        /// <summary>
        /// Unless overridden, the nested module gets the All configuration.
        /// </summary>
        public CrossDeviceModuleConfiguration CrossDeviceConfig { get; set; } = CrossDeviceModuleConfiguration.All;
        public Dictionary<FontFamilyType, string> CustomIosFonts { get; set; }
        public bool UseAlternativeMailtoComposer { get; set; }
        public bool EnableStyleableStatusBarService { get; set; }
    }
}
