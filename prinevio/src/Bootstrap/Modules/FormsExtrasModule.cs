/*
 * Builds the app's navigation stack as singletons in three layers. The bare NavigationService is
 * registered only under an internal name, and a decorator wraps it with popup awareness under a
 * second name. NavigationServiceWithBlocks combines both and is what unnamed INavigationService
 * and IFormsNavigationAware resolve to.
 */
using Autofac;
using NormeZo.Forms.Extras.DeviceProxies;
using NormeZo.Forms.Extras.Navigations;
using NormeZo.Forms.Extras.Navigations.Configurations;
using NormeZo.Forms.Extras.Navigations.MultiNavigation;
using NormeZo.Forms.Extras.Navigations.PageFactories;
using NormeZo.Forms.Extras.Navigations.SimpleNavigation;
using Xamarin.Forms;
using prinevio.Sources.Pages.Component.PopupPages;
using prinevio.Sources.Services.Authenticated;
using prinevio.Sources.Services.Navigation.PopupPages;

namespace prinevio.Sources.Bootstrap.Modules
{
    public class FormsExtrasModule : Autofac.Module
    {
        /// <summary>
        /// One registration serves both names, so the decorator and NavigationServiceWithBlocks get
        /// the same inner instance.
        /// </summary>
        private const string INNER_NAVIGATION_SERVICE = "innerNavigationService";
        private const string POPUP_PAGE_AWARE_NAVIGATION_SERVICE = "popupPageAwareNavigationService";

        protected override void Load(ContainerBuilder builder)
        {
            base.Load(builder);
            
            // DeviceProxy.Current is read once, when the module loads, and that object is returned
            // on every resolve.
            builder.RegisterInstance(DeviceProxy.Current)
                .As<IDeviceProxyService>()
                .SingleInstance();

            builder.RegisterType<PageFactory>()
                .As<IPageFactory>()
                .SingleInstance();
            
            builder.RegisterType<MultiNavigation>()
                .As<INavigation>()
                .SingleInstance();

            builder.RegisterType<NavigationRegistry>()
                .As<INavigationRegistry>()
                .SingleInstance();
            
            builder.RegisterType<MultiPageRegistry>()
                .As<IMultiPageRegistry>()
                .SingleInstance();

            builder.RegisterType<LoginNavigationRegistry>()
                .As<ILoginNavigationRegistry>()
                .SingleInstance();

            builder.RegisterType<NavigationService>()
                .Named<INavigationService>(INNER_NAVIGATION_SERVICE)
                .Named<IFormsNavigationAware>(INNER_NAVIGATION_SERVICE)
                .SingleInstance();
            
            // Takes the component keyed by the inner name, wraps it with the popup page manager
            // and publishes the result under the popup-aware key only.
            builder.RegisterDecorator<INavigationService>((ctx, inner) =>
                new PopupPageAwareNavigationService(inner, ctx.Resolve<IPopupPageManager>()), INNER_NAVIGATION_SERVICE)
                    .Named<INavigationService>(POPUP_PAGE_AWARE_NAVIGATION_SERVICE)
                    .SingleInstance();

            // Registered without a name, this is the INavigationService that ordinary consumers
            // receive, while the two named layers stay reachable only by key.
            builder.Register(ctx => new NavigationServiceWithBlocks(
                    ctx.ResolveNamed<INavigationService>(POPUP_PAGE_AWARE_NAVIGATION_SERVICE),
                    ctx.ResolveNamed<IFormsNavigationAware>(INNER_NAVIGATION_SERVICE)
                ))
                .As<INavigationServiceWithBlocks>()
                .As<INavigationService>()
                .As<IFormsNavigationAware>()
                .SingleInstance();

            builder.RegisterType<LoginNavigationService>()
                .As<ILoginNavigationService>()
                .SingleInstance();
            
            // Auto-activated and registered only as its own type, so it is created when the
            // container is built without needing any consumer to resolve it.
            builder.RegisterType<PopupPageDismissHandler>()
                .AutoActivate()
                .SingleInstance();
        }
    }   
}
