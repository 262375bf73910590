/*
 * Registers dialog, toast and loading services in an Autofac container. Each flag, true by
 * default, decides whether the matching CrossDialogs instance is registered as a singleton; the
 * loading indicator is wrapped in ExclusiveLoadingIndicator first.
 */
using Autofac;
using NormeZo.Dialogs.Loading;
using NormeZo.Dialogs.Toast;

namespace NormeZo.Dialogs.Autofac {
  public class DialogsModule : Module {
    public bool NativeToast { get; set; } = true;
    public bool NativeLoading { get; set; } = true;
    public bool NativeDialogs { get; set; } = true;

    protected override void Load(ContainerBuilder builder) {
      base.Load(builder);
      if(NativeToast)
        builder.RegisterInstance(CrossDialogs.Toasts).As<IToastService>().SingleInstance();
      if(NativeLoading)
        builder.RegisterInstance(new ExclusiveLoadingIndicator(CrossDialogs.LoadingIndicators)).As<ILoadingIndicator>().SingleInstance();
      if(NativeDialogs)
        builder.RegisterInstance(CrossDialogs.Dialogs).As<IDialogService>().SingleInstance();
      // Both managers are registered whatever the flags say, so a flag set to false leaves that
      // service interface for other registrations to supply.
      builder.RegisterType<LoadingIndicatorManager>().As<ILoadingIndicatorManager>().SingleInstance();
      builder.RegisterType<DialogManager>().As<IDialogManager>().SingleInstance();
    }
  }
}
