/*
 * Connection dependencies are supplied by name instead of by default resolution. The Brasabex
 * manager gets the "BrasabexConnectionExecutor" executor. The Valteren manager and the basic check
 * strategy both get the "ValterenConnectionStateManager" state manager. Resolving any of them
 * fails if that named component isn't registered. Every registration here is a singleton.
 */
using Autofac;
using prinevio.Sources.Model.Session;
using prinevio.Sources.Services.Session.Popups;
using SeldeTo.Connect;

namespace prinevio.Sources.Bootstrap.Modules
{
    /// <summary>
    /// Registers the Brasabex and VALTEREN session managers plus session popups.
    /// </summary>
    public class SessionModule : Module
    {
        protected override void Load(ContainerBuilder builder)
        {
            base.Load(builder);

            // The predicate matches only the IConnectionExecutor constructor parameter, and every
            // other parameter resolves normally. After activation, TimeoutSeconds is set to 1800,
            // which is 30 minutes.
            builder.RegisterType<BrasabexSessionManager>()
                   .As<IBrasabexSessionManager>()
                   .WithParameter((pi, ctx) => pi.ParameterType == typeof(IConnectionExecutor),
                                  (pi, ctx) => ctx.ResolveNamed<IConnectionExecutor>("BrasabexConnectionExecutor"))
                   .SingleInstance()
                    .OnActivated(h => h.Instance.TimeoutSeconds = 1800);

            builder.RegisterType<ValterenSessionManager>()
                   .As<IValterenSessionManager>()
                   .WithParameter((pi, ctx) => pi.ParameterType == typeof(IConnectionStateManager),
                                  (pi, ctx) => ctx.ResolveNamed<IConnectionStateManager>("ValterenConnectionStateManager"))
                   .SingleInstance();

            // This uses the same named state manager as ValterenSessionManager, so both get
            // whatever that registration provides.
            builder.RegisterType<BasicValterenSessionCheckStrategy>()
                   .As<ISessionCheckStrategy>()
                   .WithParameter((pi, ctx) => pi.ParameterType == typeof(IConnectionStateManager),
                                  (pi, ctx) => ctx.ResolveNamed<IConnectionStateManager>("ValterenConnectionStateManager"))
                   .SingleInstance();

            builder.RegisterType<BasicUserEndSessionQuestion>().As<IBasicUserEndSessionQuestion>().SingleInstance();
            builder.RegisterType<SessionPopupService>().As<ISessionPopupService>().SingleInstance();
            builder.RegisterType<SessionManager>().As<ISessionManager>().SingleInstance();
        }
    }
}
