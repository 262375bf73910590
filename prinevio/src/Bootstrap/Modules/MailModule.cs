/*
 * Registers the mail components with Autofac as single shared instances. It also sets up
 * IMailService as a caching decorator over a base service. DefaultMailService is registered only
 * under a private name. The decorator takes that name, wraps the base in CachedMailService with
 * the cache and messenger, and exposes the result as IMailService.
 */
using Autofac;
using NormeZo.Cache;
using GalaSoft.MvvmLight.Messaging;
using prinevio.Sources.Model.Mail;
using prinevio.Sources.Services.Mail;
using prinevio.Sources.Services.Mail.Assemblers;
using prinevio.Sources.Services.Mail.Popup;

namespace prinevio.Sources.Bootstrap.Modules
{
    public class MailModule : Autofac.Module
    {
        private const string BASE_MAIL_SERVICE = "base_mail_service";

        protected override void Load(ContainerBuilder builder)
        {
            base.Load(builder);
            
            builder.RegisterType<MailManager>()
              .As<IMailManager>()
              .SingleInstance();

            builder.RegisterType<MailSummaryAssembler>()
                .As<IMailSummaryAssembler>()
                .SingleInstance();

            builder.RegisterType<MailTemplateAssembler>()
                .As<IMailTemplateAssembler>()
                .SingleInstance();

            builder.RegisterType<MailPopupService>()
                .As<IMailPopupService>()
                .SingleInstance();
            
            // TypedParameter matches by type, so 50 goes to every constructor parameter of type
            // int.
            builder.RegisterType<DefaultMailService>()
                .WithParameter(new TypedParameter(typeof(int), 50))
                .Named<IMailService>(BASE_MAIL_SERVICE)
                .SingleInstance();
            
            // Callers resolving IMailService get the CachedMailService wrapper. The base service
            // can be reached only through the private name.
            builder.RegisterDecorator<IMailService>(
                (ctx, inner) => new CachedMailService(inner, ctx.Resolve<ICache>(), ctx.Resolve<IMessenger>()),
                BASE_MAIL_SERVICE)
                .As<IMailService>()
                .SingleInstance();
        }
    }
}
