/*
 * Registers the popup page manager and service as singletons. It also passes the platform's
 * IPopupPlatform from Xamarin.Forms DependencyService into Autofac.
 */
using Autofac;
using prinevio.Sources.Pages.Component.PopupPages;
using Xamarin.Forms;


namespace prinevio.Sources.Bootstrap.Modules
{
    public class PopupPageModule : Module
    {
        protected override void Load(ContainerBuilder builder)
        {
            base.Load(builder);
            builder.RegisterType<PopupPageManager>().As<IPopupPageManager>().SingleInstance();
            builder.RegisterType<PopupPageService>().As<IPopupPageService>().SingleInstance();
            // DependencyService is queried only on the first resolve, and the result is then kept
            // as a singleton.
            builder.Register(c => DependencyService.Resolve<IPopupPlatform>()).As<IPopupPlatform>().SingleInstance();
        }
    }
}
