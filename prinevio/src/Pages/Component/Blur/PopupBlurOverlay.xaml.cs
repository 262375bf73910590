/*
 * A blur overlay view whose binding context is a view model resolved from the dependency
 * container. The first Dispose call disposes that view model and clears the binding context.
 */
using System;
using NormeZo.DI;
using NormeZo.UIComponents.Views;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace prinevio.Sources.Pages.Component.Blur
{
	public partial class PopupBlurOverlay : BlurView, IDisposable
	{
		private bool _disposed = false;

		public PopupBlurOverlay()
		{
			InitializeComponent();
			
			Vm = DependencyResolver.Current.Resolve<PopupBlurOverlayViewModel>();
		}

		/// <summary>
		/// The view model is kept only as the BindingContext, so replacing BindingContext elsewhere
		/// changes what Dispose releases.
		/// </summary>
		private PopupBlurOverlayViewModel Vm
		{
			get => BindingContext as PopupBlurOverlayViewModel;
			set => BindingContext = value;
		}

		public void Dispose()
		{
			Dispose(true);
            GC.SuppressFinalize(this);
		}

		protected virtual void Dispose(bool disposing)
		{
			if (_disposed)
			{
				return;
			}

			_disposed = true;
			if (disposing)
			{
                Vm?.Dispose();
				Vm = null;
			}
		}
	}
}
