/*
 * Wires the AT Internet provider from three registrations. The first is a configurable proxy that
 * joins the composite through AnalyticsModule.KEY and is also reachable by ProxyName. The second
 * is the platform tracking service. The third is a facade that receives that same proxy instance
 * and is initialised from this module's properties.
 */
using Autofac;
using SeldeTo.Analytics.Navigation;
using SeldeTo.Analytics.Providers.AtInternet;
using NormeZo.Atinternet;

namespace SeldeTo.Analytics.Autofac
{
    public class AtInternetModule : Module
    {
        public string Subdomain { get; set; }
        public string SecureSubdomain { get; set; }
        public string SiteId { get; set; }
        public int SubSiteId { get; set; }

        public bool Secure { get; set; }
        public bool DebugEnabled { get; set; }

        /// <summary>
        /// The default differs from FollowAnalyticsModule's, so each facade resolves its own proxy
        /// by name.
        /// </summary>
        public string ProxyName { get; set; } = "atInternetConfigurableProxy";
        public bool LogEnabled { get; set; } = true;
        public bool SilentError { get; set; } = true;

        protected override void Load(ContainerBuilder builder)
        {
            //register configurable proxy
            builder.RegisterType<ConfigurableAnalyticsProxy>().Keyed<IAnalyticsProxy>(AnalyticsModule.KEY).Named<IConfigurableAnalyticsProxy>(ProxyName).SingleInstance();

            // CrossAtInternet.Current is read when Load runs, and that object is the one
            // registered.
            builder.RegisterInstance(CrossAtInternet.Current).As<IAtInternetService>().SingleInstance();

            // register AtInternetFacade
            builder.RegisterType<AtInternetFacade>().As<IAtInternetFacade>()
                .WithParameter((pi, ctx) => pi.ParameterType == typeof(IConfigurableAnalyticsProxy), (pi, ctx) => ctx.ResolveNamed<IConfigurableAnalyticsProxy>(ProxyName))
                .OnActivating(c => c.Instance.Initialize(Subdomain, SecureSubdomain, SiteId, SubSiteId, Secure, LogEnabled, DebugEnabled, SilentError))
                .SingleInstance();
        }
    }
}
