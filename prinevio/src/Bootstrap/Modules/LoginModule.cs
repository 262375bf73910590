/*
 * Registers two login paths, VALTEREN and BRASABEX, with Autofac, along with the shared connection
 * configuration service. Each path gets a connection task, a disconnection task, a named
 * connection state manager and a connection executor built from them. Named keys tie the pieces
 * together: each registration that needs a specific task, executor or state manager resolves it by
 * its key constant. On the VALTEREN side, the tasks nest inside one another, and the executor is
 * layered as a plain executor inside a wrapper inside ValterenConnectionExecutor. Load must store
 * the builder before either loader runs, since both loaders read it from the field.
 */
using Autofac;
using GalaSoft.MvvmLight.Messaging;
using SeldeTo.Connect;
using SeldeTo.Connect.Configuration;
using SeldeTo.Connect.Internal;
using SeldeTo.Connect.OAuth2;
using SeldeTo.Connect.OAuth2.Configuration;
using SeldeTo.Connect.OAuth2.Pages;
using SeldeTo.Connect.OAuth2.Tasks;
using SeldeTo.Core.ActionsManager;
using prinevio.Sources.Model.Session;
using prinevio.Sources.Pages.Login.Valteren;
using prinevio.Sources.Res;
using prinevio.Sources.Services.Auth;
using prinevio.Sources.Services.Login.Tasks;
using prinevio.Sources.Services.LoginValteren;
using prinevio.Sources.Services.LoginValteren.Tasks;
using prinevio.Sources.Services.LoginValteren.Tasks.Utils;
using NormeZo.Forms.Extras.Navigations;
using NormeZo.Net.OAuth2;
using NormeZo.Tasks.Executors;

namespace prinevio.Sources.Bootstrap.Modules
{
    public class LoginModule : Module
    {
        /// <summary>
        /// Set by Load and read by the two private loaders; it stays null until Load runs, so
        /// calling a loader any other way would throw.
        /// </summary>
        private ContainerBuilder _builder;

        /// <summary>
        /// These keys link registrations to resolves. A ResolveNamed with a key that matches no
        /// registration fails only when the component is resolved, not when the container is built.
        /// </summary>
        private const string OAUTH2_WEB_CONNECTION_TASK_KEY = nameof(OAuth2WebConnectionTask);
        private const string VALIDATE_LOCAL_AUTH_MODE_TASK_KEY = nameof(ValidateLocalAuthModeTask);
        private const string LOAD_VALTEREN_USER_TASK_KEY = nameof(LoadValterenUserTask);
        private const string END_CONNECTION_TASK_KEY = "EndConnectionTask";

        private const string BRASABEX_CONNECTION_TASK_KEY = nameof(BrasabexConnectionTask);
        private const string BRASABEX_DISCONNECTION_TASK_KEY = nameof(BrasabexDisconnectionTask);

        private const string VALTEREN_DISCONNECTION_TASK_KEY = "ValterenDisconnectionTask";

        private const string BRASABEX_CONNECTION_STATE_MANAGER = "BrasabexConnectionStateManager";
        /// <summary>
        /// Public, so other code can resolve the same named instances with these keys.
        /// </summary>
        public const string VALTEREN_CONNECTION_STATE_MANAGER = "ValterenConnectionStateManager";

        public const string BRASABEX_CONNECTION_EXECUTOR_KEY = "BrasabexConnectionExecutor";
        public const string INNER_VALTEREN_CONNECTION_EXECUTOR_KEY = "InnerValterenConnectionExecutor";
        public const string VALTEREN_CONNECTION_EXECUTOR_KEY = "ValterenConnectionExecutor";

        /// <inheritdoc />
        protected override void Load(ContainerBuilder builder)
        {
            _builder = builder;

            // Not a single instance, so each resolve creates a new completion source. The
            // singleton LoadValterenUserTask keeps the one it received when it was first built.
            builder.RegisterType<ConnectionTaskCompletionSource>().As<IConnectionTaskCompletionSource>();
            builder.RegisterType<ConnectionConfigurationService>().As<IConnectionConfigurationService>()
                .SingleInstance();

            // The two loaders register under distinct names, so calling them in the other order
            // would not change what any key resolves to.
            LoadLoginValteren();
            LoadLoginBrasabex();
        }

        private void LoadLoginBrasabex()
        {
            // A singleton, so the BRASABEX executor and any other resolver of this key share one
            // task object.
            _builder.Register(c =>
            {
                return new BrasabexConnectionTask(
                    c.Resolve<INavigationService>(),
                    c.Resolve<IMessenger>()
                );
            }).Named<IConnectionTask>(BRASABEX_CONNECTION_TASK_KEY)
                .SingleInstance();            
            
            _builder.RegisterType<BrasabexDisconnectionTask>()
                .Named<IDisconnectionTask>(BRASABEX_DISCONNECTION_TASK_KEY)
                .SingleInstance();
            
            // Separate state manager from the VALTEREN one, so the two login paths keep their own
            // connection state.
            _builder.RegisterType<ConnectionStateManager>()
                .Named<IConnectionStateManager>(BRASABEX_CONNECTION_STATE_MANAGER)
                .Named<IConnectionStateController>(BRASABEX_CONNECTION_STATE_MANAGER)
                .SingleInstance();
                        
            // Unlike the VALTEREN path this executor is not wrapped and has no lock step; it reuses
            // the VALTEREN disconnection loading text.
            _builder.Register(c =>
            {                
                var connectionExecutor = new ConnectionExecutor(
                    c.ResolveNamed<IConnectionTask>(BRASABEX_CONNECTION_TASK_KEY),
                    c.ResolveNamed<IDisconnectionTask>(BRASABEX_DISCONNECTION_TASK_KEY),
                    c.Resolve<IModalActionsManager>(),
                    c.ResolveNamed<IConnectionStateManager>(BRASABEX_CONNECTION_STATE_MANAGER),
                    c.Resolve<INavigationService>()
                );
                return connectionExecutor;
            }).Named<IConnectionExecutor>(BRASABEX_CONNECTION_EXECUTOR_KEY)
                .OnActivating(c =>
                {
                    // OnActivating runs each time the component is built. With SingleInstance that
                    // happens once, before any caller receives the executor, so the message is
                    // already set when a disconnect starts.
                    c.Instance.DisconnectLoadingMessage = AppResources.ValterenDisconnectionLoading;
                })
                .SingleInstance();
        }
        

        /// <summary>
        /// Charge les dépendances liés à la connexion valteren 
        /// </summary>
        private void LoadLoginValteren()
        {
            // Innermost task of the chain. It takes the page and view configurations that are
            // registered near the end of this method. That works because Autofac resolves
            // dependencies when the component is first requested, not in registration order.
            _builder.Register(c =>
                {
                    return new OAuth2WebConnectionTask(
                        c.Resolve<INavigationService>(),
                        c.Resolve<IMessenger>(),
                        c.Resolve<IOAuth2WebConnectionPageConfiguration>(),
                        c.Resolve<IOAuth2WebConnectionViewConfiguration>(),
                        "ValterenLoginPage"
                    );
                })
                .Named<IConnectionTask>(OAUTH2_WEB_CONNECTION_TASK_KEY)
                .SingleInstance();

            // Init runs in OnActivated, after the constructor has finished. Because the
            // registration is a singleton, this happens only once, and it hands over the
            // IValterenSessionManager outside the constructor.
            _builder.Register(c =>
            {
                return new LoadValterenUserTask(
                    c.Resolve<IConnectionTaskCompletionSource>(),
                    c.ResolveNamed<IConnectionTask>(OAUTH2_WEB_CONNECTION_TASK_KEY),
                    c.Resolve<ITimeConstrainedTaskExecutor>(),
                    c.Resolve<IPeUserInfoTracker>()
                );
            }).Named<IConnectionTask>(LOAD_VALTEREN_USER_TASK_KEY)
                .SingleInstance()
                .OnActivated(obj => { obj.Instance.Init(obj.Context.Resolve<IValterenSessionManager>()); });

            _builder.Register(c =>
            {
                // Wraps the user-loading task and receives the local auth mode manager, so this
                // step runs around the user load and the OAuth2 web step.
                return new ValidateLocalAuthModeTask(
                    c.ResolveNamed<IConnectionTask>(LOAD_VALTEREN_USER_TASK_KEY),
                    c.Resolve<ILocalAuthModeManager>()
                );
            }).Named<IConnectionTask>(VALIDATE_LOCAL_AUTH_MODE_TASK_KEY)
                .SingleInstance();

            // Outermost link of the chain: it wraps ValidateLocalAuthModeTask, which wraps
            // LoadValterenUserTask, which wraps the OAuth2 web task, so the order here is the only
            // place the step order is set.
            _builder.Register(c =>
            {
                return new OAuth2EndConnectionTask(
                    c.ResolveNamed<IConnectionTask>(VALIDATE_LOCAL_AUTH_MODE_TASK_KEY),
                    c.Resolve<IOAuth2SessionManager>()
                );
            })
                .Named<IConnectionTask>(END_CONNECTION_TASK_KEY)
                .SingleInstance();

            _builder.RegisterType<OAuth2DisconnectionTask>()
                .Named<IDisconnectionTask>(VALTEREN_DISCONNECTION_TASK_KEY)
                .SingleInstance();

            // Registered by interface as one shared instance, so any constructor asking for
            // ISessionLockTask gets this object.
            _builder.RegisterType<SessionLockTask>().As<ISessionLockTask>()
                .SingleInstance();

            // One registration exposes both interfaces under the same name and is a single
            // instance. So the manager the executor updates and the controller the handlers below
            // receive are the same object. The BRASABEX registration follows the same pattern.
            _builder.RegisterType<ConnectionStateManager>()
                .Named<IConnectionStateManager>(VALTEREN_CONNECTION_STATE_MANAGER)
                .Named<IConnectionStateController>(VALTEREN_CONNECTION_STATE_MANAGER)
                .SingleInstance();
            
            // The inner executor is only reached through ValterenConnectionExecutor below, which gets
            // it by this name; the wrapper adds the blocking navigation service around the plain
            // executor.
            _builder.Register(c =>
            {
                // Starts from END_CONNECTION_TASK_KEY, the outermost task, so the executor drives
                // the whole nested chain.
                var connectionExecutor = new ConnectionExecutor(
                    c.ResolveNamed<IConnectionTask>(END_CONNECTION_TASK_KEY),
                    c.ResolveNamed<IDisconnectionTask>(VALTEREN_DISCONNECTION_TASK_KEY),
                    c.Resolve<IModalActionsManager>(),
                    c.ResolveNamed<IConnectionStateManager>(VALTEREN_CONNECTION_STATE_MANAGER),
                    c.Resolve<INavigationService>()
                );
                return new ConnectionExecutorWrapper(connectionExecutor, c.Resolve<INavigationServiceWithBlocks>());
            }).Named<IConnectionExecutor>(INNER_VALTEREN_CONNECTION_EXECUTOR_KEY)
            .OnActivating(c =>
            {
                // Sets the message on the ConnectionExecutorWrapper, since that is the object this
                // registration returns, not on the ConnectionExecutor built inside it.
                c.Instance.DisconnectLoadingMessage = AppResources.ValterenDisconnectionLoading;
            })
            .SingleInstance();

            // The parameter selectors match by parameter type. The constructor's
            // IConnectionExecutor receives the inner VALTEREN executor, and its
            // IConnectionStateController receives the VALTEREN controller, instead of whatever an
            // unnamed resolve of those types would give. The named key and
            // IValterenConnectionExecutor share one registration, so both return the same
            // instance.
            _builder.RegisterType<ValterenConnectionExecutor>()
                .WithParameter(
                    (pi, ctx) => pi.ParameterType == typeof(IConnectionExecutor),
                    (pi, ctx) => ctx.ResolveNamed<IConnectionExecutor>(INNER_VALTEREN_CONNECTION_EXECUTOR_KEY)
                )
                .WithParameter(
                    (pi, ctx) => pi.ParameterType == typeof(IConnectionStateController),
                    (pi, ctx) => ctx.ResolveNamed<IConnectionStateController>(VALTEREN_CONNECTION_STATE_MANAGER)
                )
                .OnActivating(ctx =>
                {
                    // Applied once, when the single instance is built, before any caller can
                    // trigger a session lock.
                    ctx.Instance.LockSessionLoadingMessage = AppResources.ValterenLockSessionLoading;
                }
                )
                .Named<IConnectionExecutor>(VALTEREN_CONNECTION_EXECUTOR_KEY)
                .As<IValterenConnectionExecutor>()
                .SingleInstance();

            // AutoActivate builds this handler when the container is built, not on first request.
            // It receives the same VALTEREN controller the executor updates.
            _builder.RegisterType<OAuth2ConnectionStateHandler>()
                .WithParameter(
                    (pi, ctx) => pi.ParameterType == typeof(IConnectionStateController),
                    (pi, ctx) => ctx.ResolveNamed<IConnectionStateController>(VALTEREN_CONNECTION_STATE_MANAGER)
                )
                .AutoActivate()
                .SingleInstance();

            // Also auto-activated, and bound to the outer VALTEREN executor rather than the inner one
            // so configuration changes go through session locking.
            _builder.RegisterType<ConnectionConfigurationChangeHandler>()
                .AutoActivate()
                .WithParameter(
                    (pi, ctx) => pi.ParameterType == typeof(IConnectionExecutor),
                    (pi, ctx) => ctx.ResolveNamed<IConnectionExecutor>(VALTEREN_CONNECTION_EXECUTOR_KEY)
                )
                .SingleInstance();

            // Error manager and the web page, view and navigation configurations are each single
            // shared instances, so every OAuth2 component resolving one gets the same object.
            _builder.RegisterType<OAuth2WebConnectionErrorManager>()
                .As<IOAuth2WebConnectionErrorManager>()
                .SingleInstance();

            _builder.RegisterType<OAuth2WebConnectionPageConfiguration>()
                .As<IOAuth2WebConnectionPageConfiguration>()
                .SingleInstance();

            _builder.RegisterType<OAuth2WebConnectionViewConfiguration>()
                .As<IOAuth2WebConnectionViewConfiguration>()
                .SingleInstance();
            
            _builder.RegisterType<OAuth2WebNavigationConfiguration>()
                .As<IOAuth2WebNavigationConfiguration>()
                .SingleInstance();

            // Registered as its concrete type and shared, so each resolve of the view model
            // returns the same object.
            _builder.RegisterType<OAuth2WebConnectionPageViewModel>()
                .AsSelf()
                .SingleInstance();
        }
    }
}
