/*
 * Registers MailRecipientProvider as the container's single shared IMailRecipientProvider, which
 * is created on first resolve and reused afterwards.
 */
using Autofac;
using prinevio.Sources.Utils;

namespace prinevio.Sources.Bootstrap.Modules
{
    /// <summary>
    /// Registers the app's utility services.
    /// </summary>
    public class UtilsModule : Module
    {
        protected override void Load(ContainerBuilder builder)
        {
            base.Load(builder);

            builder.RegisterType<MailRecipientProvider>()
                .As<IMailRecipientProvider>()
                .SingleInstance();
        }
    }
}
