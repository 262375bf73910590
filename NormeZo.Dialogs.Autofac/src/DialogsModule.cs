/*
 * Registers dialog, toast, loading-indicator and popup services with an Autofac container, each as
 * a single instance. Three switches decide whether the matching CrossDialogs implementations are
 * bound to their interfaces, while the managers, animator and popup services are registered in
 * every case.
 */
using Autofac;
using NormeZo.Dialogs.Loading;
using NormeZo.Dialogs.Toast;
using NormeZo.UIComponents.Views.DynamicViews;
using NormeZo.UIComponents.Views.Popups;

namespace NormeZo.Dialogs.Autofac
{
    public class DialogsModule : global::Autofac.Module
    {
        /// <summary>
        /// Defaults to true; setting a switch to false leaves its interface unregistered here, so
        /// it must be set before the container is built.
        /// </summary>
        public bool NativeToast { get; set; } = true;
        public bool NativeLoading { get; set; } = true;
        public bool NativeDialogs { get; set; } = true;

		protected override void Load(global::Autofac.ContainerBuilder builder)
        {
            base.Load(builder);
            if (this.NativeToast)
            {
                // The lambda reads CrossDialogs.Toasts on first resolve, and SingleInstance keeps
                // that value for the container's lifetime.
                builder.Register(c => CrossDialogs.Toasts)
                        .As<IToastService>()
                        .SingleInstance();
            }
            if (this.NativeLoading)
            {
                builder.Register(c => CrossDialogs.LoadingIndicators)
                        .As<ILoadingIndicator>()
                        .SingleInstance();
            }
            if (this.NativeDialogs)
            {
                builder.Register(c => CrossDialogs.Dialogs)
                        .As<IDialogService>()
                        .SingleInstance();
            }
            builder.RegisterType<LoadingIndicatorManager>()
                   .As<ILoadingIndicatorManager>()
                   .SingleInstance();
			builder.RegisterType<DialogManager>()
				   .As<IDialogManager>()
				   .SingleInstance();

            // The existing Default object is handed to the container rather than constructed by
            // it.
            builder.RegisterInstance<IDynamicViewAnimatorManager>(DynamicViewAnimatorManager.Default)
                   .As<IDynamicViewAnimatorManager>()
                   .SingleInstance();
            builder.RegisterType<FormsPopupManager>()
                   .As<IFormsPopupManager>()
                   .SingleInstance();


        }
    }
}
