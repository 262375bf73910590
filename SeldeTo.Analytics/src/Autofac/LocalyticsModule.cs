using Autofac;
using SeldeTo.Analytics.Providers.Localytics;

namespace SeldeTo.Analytics.Autofac
{
    /// <summary>
    /// Registers the Localytics configurable proxy and facade. The settings properties must be set
    /// before the container is built, because they are read when the facade is activated.
    /// </summary>
    public class LocalyticsModule : Module
    {
        public long SessionTimeout { get; set; } = 15;

        public string ProxyName { get; set; } = "localyticsConfigurableProxy";
        public bool LogEnabled { get; set; } = true;
        public bool SilentError { get; set; } = true;

        protected override void Load(ContainerBuilder builder)
        {
            //register configurable proxy
            builder.RegisterType<ConfigurableAnalyticsProxy>().Keyed<IAnalyticsProxy>(AnalyticsModule.KEY).Named<IConfigurableAnalyticsProxy>(ProxyName).SingleInstance();

            // register LocalyticsFacade
            builder.RegisterType<LocalyticsFacade>().As<ILocalyticsFacade>()
                .WithParameter((pi, ctx) => pi.ParameterType == typeof(IConfigurableAnalyticsProxy), (pi, ctx) => ctx.ResolveNamed<IConfigurableAnalyticsProxy>(ProxyName))
                .OnActivating(c => c.Instance.Configure(SessionTimeout, LogEnabled, SilentError))
                .SingleInstance();
        }
    }
}
