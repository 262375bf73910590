/*
 * Wires the FollowAnalytics provider. It loads the library's own module, registers a configurable
 * proxy that joins the composite through AnalyticsModule.KEY and is named ProxyName, and registers
 * one navigation object shared as both controller and monitor. The facade receives exactly these
 * instances by name. On activation it is configured with LogEnabled and SilentError, and is then
 * told whether screens may be re-entered.
 */
using Autofac;
using SeldeTo.Analytics.Navigation;
using SeldeTo.Analytics.Providers.FollowAnalytics;
using NormeZo.FollowAnalytics.Autofac;

namespace SeldeTo.Analytics.Autofac
{
    public class FollowAnalyticsModule : Module
    {
        /// <summary>
        /// Names under which the shared navigation object is exposed, so the facade's constructor
        /// gets this specific registration even if other controller or monitor registrations exist.
        /// </summary>
        private const string FOLLOW_ANALYTICS_NAVIGATION_MONITOR = "FollowAnalyticsNavigationMonitor";
        private const string FOLLOW_ANALYTICS_NAVIGATION_CONTROLLER = "FollowAnalyticsNavigationController";

        public string ProxyName { get; set; } = "followAnalyticsConfigurableProxy";
        public bool CanReEnterScreen { get; set; }
        public bool SilentError { get; set; } = true;
        public bool LogEnabled { get; set; } = true;

        protected override void Load(ContainerBuilder builder)
        {
            builder.RegisterModule(new NormeZo.FollowAnalytics.Autofac.FollowAnalyticsModule());

            // register configurable proxy
            builder.RegisterType<ConfigurableAnalyticsProxy>().Keyed<IAnalyticsProxy>(AnalyticsModule.KEY).Named<IConfigurableAnalyticsProxy>(ProxyName).SingleInstance();

            // A single SingleInstance registration serves all four services, so the controller
            // that updates the navigation context and the monitor that reports it are the same
            // object.
            builder.RegisterType<DefaultAnalyticsNavigationMonitor>()
                .As<IAnalyticsNavigationController>()
                .As<IAnalyticsNavigationMonitor>()
                .Named<IAnalyticsNavigationMonitor>(FOLLOW_ANALYTICS_NAVIGATION_MONITOR)
                .Named<IAnalyticsNavigationController>(FOLLOW_ANALYTICS_NAVIGATION_CONTROLLER)
                .SingleInstance();

            // register FollowAnalyticsFacade
            builder.RegisterType<FollowAnalyticsFacade>().As<IFollowAnalyticsFacade>()
                .WithParameter((pi, ctx) => pi.ParameterType == typeof(IConfigurableAnalyticsProxy), (pi, ctx) => ctx.ResolveNamed<IConfigurableAnalyticsProxy>(ProxyName))
                .WithParameter((pi, ctx) => pi.ParameterType == typeof(IAnalyticsNavigationController), (pi, ctx) => ctx.ResolveNamed<IAnalyticsNavigationController>(FOLLOW_ANALYTICS_NAVIGATION_CONTROLLER))
                .WithParameter((pi, ctx) => pi.ParameterType == typeof(IAnalyticsNavigationMonitor), (pi, ctx) => ctx.ResolveNamed<IAnalyticsNavigationMonitor>(FOLLOW_ANALYTICS_NAVIGATION_MONITOR))
                .OnActivating(h =>
                {
                    h.Instance.Configure(LogEnabled, SilentError);
                    h.Instance.CanReEnterScreen(CanReEnterScreen);
                })
                .SingleInstance();
        }
    }
}
