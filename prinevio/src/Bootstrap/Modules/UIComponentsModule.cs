/*
 * Registers three snackbar services as single instances, so every resolve from the container
 * returns the same shared object.
 */
using Autofac;
using NormeZo.UIComponents.Views.Snackbars.Services;
using NormeZo.UIComponents.Views.Snackbars.Views;
using prinevio.Sources.Constants;
using prinevio.Sources.Services.Snackbars;

namespace prinevio.Sources.Bootstrap.Modules
{
    /// <summary>
    /// Registers the UI components' shared services.
    /// </summary>
    public class UIComponentsModule : Module
    {
        protected override void Load(ContainerBuilder builder)
        {
            base.Load(builder);

            builder.Register(c =>
                {
                    // The duration is set inside the delegate, so it is applied when the service
                    // is first resolved rather than when the module loads. Because of
                    // SingleInstance, Autofac runs this delegate only once.
                    var snackbarService = SimpleSnackbarService.Default;
                    snackbarService.DefaultDuration = AppConstants.SNACKBAR_SHOW_DURATION;
                    return snackbarService;
                })
                .As<ISimpleSnackbarService>()
                .SingleInstance();

            builder.RegisterType<FloatingSnackbarDynamicViewProvider>()
                .As<IFloatingSnackbarDynamicViewProvider>()
                .SingleInstance();

            builder.RegisterType<SnackbarOffsetService>()
                .As<ISnackbarOffsetService>()
                .SingleInstance();
        }
    }
}
