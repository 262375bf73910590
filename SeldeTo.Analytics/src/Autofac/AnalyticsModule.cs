/*
 * Builds the single IAnalyticsProxy the container hands out. It is a composite over every proxy
 * registered in the keyed collection under KEY, plus any proxies named in InstancesNames.
 * AtInternetModule and FollowAnalyticsModule add their proxies to the keyed collection, and
 * InstancesNames lets other registrations join by name. Because the composite is SingleInstance,
 * both lookups run only once, on first resolve.
 */
using Autofac;
using System;
using System.Collections.Generic;
using NormeZo.LoggerFacade;

namespace SeldeTo.Analytics.Autofac
{
    public class AnalyticsModule : Module
    {
        /// <summary>
        /// Key shared with the provider modules, which register their configurable proxies as
        /// IAnalyticsProxy keyed by this value.
        /// </summary>
        public const string KEY = "analyticsProxyGroup";
        private ILogger Logger = Log.ForContext<AnalyticsModule>();

        public IEnumerable<String> InstancesNames { get; set; }

        protected override void Load(ContainerBuilder builder)
        {
            builder.Register<CompositeAnalyticsProxy>(c =>
            {
                // A set is used so that a proxy reachable both by key and by name is added only
                // once.
                var proxies = new HashSet<IAnalyticsProxy>();
                foreach (var keyedService in ResolveKeyedInstances(c))
                {
                    proxies.Add(keyedService);
                }

                foreach (var namedService in ResolveNamedInstances(c))
                {
                    proxies.Add(namedService);
                }

                return new CompositeAnalyticsProxy(proxies);
            })
            .As<IAnalyticsProxy>().SingleInstance();
        }

        private IEnumerable<IAnalyticsProxy> ResolveKeyedInstances(IComponentContext c)
        {
            if (c.TryResolveKeyed(KEY, typeof(IEnumerable<IAnalyticsProxy>), out var keyedServices))
            {
                return (IEnumerable<IAnalyticsProxy>)keyedServices;
            }

            // When no keyed proxies exist, this logs at debug level and returns an empty list, so
            // the composite is still built.
            Logger.Debug("Can't find {0} with key {1}", typeof(IAnalyticsProxy), KEY);
            return new List<IAnalyticsProxy>();
        }

        private IEnumerable<IAnalyticsProxy> ResolveNamedInstances(IComponentContext c)
        {
            var list = new List<IAnalyticsProxy>();

            // A null InstancesNames means no named lookups. An unknown name is logged as a warning
            // and skipped, and the resolve does not fail.
            if (InstancesNames != null)
            {
                foreach (var name in InstancesNames)
                {
                    if(c.TryResolveNamed(name, typeof(IAnalyticsProxy), out var namedService))
                    {
                        list.Add((IAnalyticsProxy)namedService);
                    }
                    else
                    {
                        Logger.Warn("Can't find {0} with name {1}", typeof(IAnalyticsProxy), name);
                    }
                }
            }

            return list;
        }
    }
}
