/*
 * Registers app lifecycle and navigation services with Autofac, each as a single shared instance.
 * The bare lifecycle service is registered first, then wrapped by a time-filtered service that
 * consumers resolve instead.
 */
using Autofac;
using NormeZo.Application.LifeCycle;
using NormeZo.Application.Navigation;
using SeldeTo.Core.Services.Navigation;

namespace prinevio.Sources.Bootstrap.Modules
{
    public class ApplicationLifeCycleModule : Module
    {
        protected override void Load(ContainerBuilder builder)
        {
            base.Load(builder);

            // One component serves both interfaces, so the bare lifecycle and its controller are
            // the same object.
            builder.RegisterType<XFApplicationLifeCycleService>()
                   .As<IBareApplicationLifeCycle>()
                   .As<IApplicationLifeCycleController>()
                   .SingleInstance();

            // Resolving IBareApplicationLifeCycle here wraps the singleton above; MinTimeToResume
            // is 1000 * 60 = 60000.
            builder.Register(c => new TimeFilteredApplicationLifeCycleService(c.Resolve<IBareApplicationLifeCycle>())
                             {
                                 MinTimeToResume = 1000 * 60
                             })
                   .As<IApplicationLifeCycle>()
                   .As<IFilteredApplicationLifeCycle>()
                   .SingleInstance();

            builder.RegisterType<OutsideAppNavigationFlowManager>()
                   .As<IOutsideAppNavigationFlowManager>()
                   .SingleInstance();

            builder.RegisterType<NativeAndroidLifeCycleService>().As<INativeAndroidLifeCycleService>().SingleInstance();
        }
    }
}
