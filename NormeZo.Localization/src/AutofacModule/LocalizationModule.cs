/*
 * Registers three localization services as Autofac singletons: a resx string provider built from
 * ResxClass, an ILocalize built from Locale, and a DefaultResourceManagerProvider for
 * IResourceManagerProvider.
 */
using System.Reflection;

using Autofac;

using NormeZo.Localization.Services.Resources;

namespace NormeZo.Localization.AutofacModule
{
    public class LocalizationModule : Autofac.Module
    {     

        public string Locale { get; set; } = DefaultLocalize.DEFAULT_LOCALE;

        public LocalizationModule()
        {
        }

        public System.Type ResxClass { get; set; }

        protected override void Load(ContainerBuilder builder)
        {            
            // These lambdas read ResxClass and Locale only on first resolve, not when Load runs,
            // so both must be set by then; a null ResxClass throws there.
            builder.Register<ILocalizationResxProvider>(
                        c => new DefaultLocalizationResxProvider(ResxClass.FullName, ResxClass.GetTypeInfo().Assembly))
                    .SingleInstance();


            builder.Register<ILocalize>(c => new DefaultLocalize(Locale))
                .SingleInstance();

            builder.RegisterType<DefaultResourceManagerProvider>()
                .As<IResourceManagerProvider>()
                .SingleInstance();
        }
    }
}
