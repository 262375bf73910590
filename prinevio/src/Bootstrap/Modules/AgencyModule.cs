/*
 * Registers the agency feature's components with an Autofac container: model assemblers, analytics
 * configurers, page trackers, a list-cell view-model factory, the agency manager, the agency
 * service and the page view models. Every registration is a singleton, so each resolves to one
 * shared instance per container. The agency service is registered under a name and then wrapped by
 * a caching decorator, so anything asking for IAgencyService gets the cached wrapper around the
 * raw service. Two registrations take named dependencies instead of defaults: a throttled task
 * scheduler for the manager and an unauthenticated HTTP service for the raw agency service.
 */
using System.Collections.Immutable;
using Autofac;
using Autofac.Core;
using GalaSoft.MvvmLight.Messaging;
using prinevio.Sources.Analytics.Agency.AgencyDetails;
using prinevio.Sources.Analytics.Agency.AgencyList;
using prinevio.Sources.Analytics.Agency.AgencyMap;
using prinevio.Sources.Analytics.Agency.SearchPlace;
using prinevio.Sources.Model.Agency;
using prinevio.Sources.Pages.Agency.AgencyDetails;
using prinevio.Sources.Pages.Agency.AgencyList;
using prinevio.Sources.Pages.Agency.AgencyList.Components.ViewCells;
using prinevio.Sources.Pages.Agency.AgencyMap;
using prinevio.Sources.Pages.Agency.SearchPlace;
using prinevio.Sources.Services.Agency;
using prinevio.Sources.Services.Agency.Assemblers;
using NormeZo.Cache;
using NormeZo.Net;
using NormeZo.Tasks.Schedulers;

namespace prinevio.Sources.Bootstrap.Modules
{
    public class AgencyModule : Module
    {
        /// <summary>
        /// Key that links the undecorated AgencyService registration to its decorator; both uses
        /// must match, or the decorator has no inner service to wrap and resolving IAgencyService
        /// fails.
        /// </summary>
        private const string INNER_AGENCY_SERVICE = "innerAgencyService";

        protected override void Load(ContainerBuilder builder)
        {
            base.Load(builder);

            // Assemblers are exposed only through their interfaces, so consumers are resolved
            // against IPlaceTypeAssembler and the like, never the concrete types.
            builder
                .RegisterType<PlaceTypeAssembler>()
                .As<IPlaceTypeAssembler>()
                .SingleInstance();

            builder
                .RegisterType<PlaceAssembler>()
                .As<IPlaceAssembler>()
                .SingleInstance();

            builder
                .RegisterType<AgenciesSearchResultAssembler>()
                .As<IAgenciesSearchResultAssembler>()
                .SingleInstance();

            builder
                .RegisterType<AgencyTypeAssembler>()
                .As<IAgencyTypeAssembler>()
                .SingleInstance();

            builder
                .RegisterType<AgencyAssembler>()
                .As<IAgencyAssembler>()
                .SingleInstance();

            // Exposed as IStartable, so Autofac calls Start on each of these once the container is
            // built; AsSelf keeps them resolvable by concrete type as well.
            builder
                .RegisterType<FollowAgencySearchPlaceAnalyticsConfigurer>()
                .AsSelf()
                .As<IStartable>()
                .SingleInstance();

            builder
                .RegisterType<FollowAgencyListAnalyticsConfigurer>()
                .AsSelf()
                .As<IStartable>()
                .SingleInstance();

            builder
                .RegisterType<FollowAgencyMapAnalyticsConfigurer>()
                .AsSelf()
                .As<IStartable>()
                .SingleInstance();

            builder
                .RegisterType<FollowAgencyDetailsAnalyticsConfigurer>()
                .AsSelf()
                .As<IStartable>()
                .SingleInstance();

            // These are not IStartable; AutoActivate makes the container create them when it is
            // built, so their construction runs even though nothing resolves them.
            builder
                .RegisterType<XitiAgencySearchPlaceAnalyticsConfigurer>()
                .AsSelf()
                .SingleInstance()
                .AutoActivate();

            builder
                .RegisterType<XitiAgencyListAnalyticsConfigurer>()
                .AsSelf()
                .SingleInstance()
                .AutoActivate();

            builder
                .RegisterType<XitiAgencyMapAnalyticsConfigurer>()
                .AsSelf()
                .SingleInstance()
                .AutoActivate();

            builder
                .RegisterType<XitiAgencyDetailsAnalyticsConfigurer>()
                .AsSelf()
                .SingleInstance()
                .AutoActivate();

            builder
                .RegisterType<AgencyListCellViewModelFactory>()
                .As<IAgencyListCellViewModelFactory>()
                .SingleInstance();

            // The ResolvedParameter overrides only the constructor parameter of type
            // ITaskScheduler, supplying the scheduler registered under the name
            // "ThrottledTaskScheduler"; other parameters resolve normally. Without that named
            // registration, resolving the manager fails.
            builder
                .RegisterType<AgencyManager>()
                .As<IAgencyManager>()
                .SingleInstance()
                .WithParameter(
                    new ResolvedParameter
                                                          (
                        (p, c) => p.ParameterType == typeof(ITaskScheduler),
                        (p, c) => c.ResolveNamed<ITaskScheduler>("ThrottledTaskScheduler")
                    )
                );

            builder
                .RegisterType<AgencySearchPlacePageTracker>()
                .As<IAgencySearchPlacePageTracker>()
                .SingleInstance();

            builder
                .RegisterType<AgencyListPageTracker>()
                .As<IAgencyListPageTracker>()
                .SingleInstance();

            builder
                .RegisterType<AgencyMapPageTracker>()
                .As<IAgencyMapPageTracker>()
                .SingleInstance();

            builder
                .RegisterType<AgencyDetailsPageTracker>()
                .As<IAgencyDetailsPageTracker>()
                .SingleInstance();

            // Registered only by name, not as IAgencyService, so a plain Resolve<IAgencyService>
            // never returns this unwrapped instance. Its IHttpService argument comes from the
            // "UnauthenticatedHttpService" named registration.
            builder
                .RegisterType<AgencyService>()
                .Named<IAgencyService>(INNER_AGENCY_SERVICE)
                .SingleInstance()
                .WithParameter(new ResolvedParameter((pi, ctx) => pi.ParameterType == typeof(IHttpService),
                (pi, ctx) => ctx.ResolveNamed<IHttpService>("UnauthenticatedHttpService")));

            // Receives the named inner service and builds a CachedAgencyService around it with the
            // container's ICache and IMessenger; As<IAgencyService> makes this wrapper the default
            // IAgencyService for every consumer.
            builder
                .RegisterDecorator<IAgencyService>(
                (ctx, inner) =>
                    new CachedAgencyService(inner, ctx.Resolve<ICache>(), ctx.Resolve<IMessenger>()), INNER_AGENCY_SERVICE)
                .As<IAgencyService>()
                .SingleInstance();

            // View models are singletons too, so every resolution of a page's view model returns
            // the same instance and any state set on it persists between resolutions.
            builder
                .RegisterType<AgencySearchPlaceViewModel>()
                .As<IAgencySearchPlaceViewModel>()
                .SingleInstance();

            builder
                .RegisterType<AgencyListViewModel>()
                .As<IAgencyListViewModel>()
                .SingleInstance();

            builder
                .RegisterType<AgencyMapViewModel>()
                .As<IAgencyMapViewModel>()
                .SingleInstance();

            builder
                .RegisterType<AgencyDetailsViewModel>()
                .As<IAgencyDetailsViewModel>()
                .SingleInstance();
        }
    }
}
