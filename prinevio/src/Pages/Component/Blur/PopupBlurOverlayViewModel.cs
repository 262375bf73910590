/*
 * Disables the root of the page that the navigation service currently shows while an overlay is
 * up. On each page change it re-enables the old root and disables the new one. The tracked root is
 * exposed as BlurRootView for binding. Dispose re-enables it and unsubscribes from PageChanged.
 */
using System;
using GalaSoft.MvvmLight;
using NormeZo.Forms.Extras.Navigations;
using Xamarin.Forms;

namespace prinevio.Sources.Pages.Component.Blur
{
	public class PopupBlurOverlayViewModel : ViewModelBase, IDisposable
	{
		private readonly INavigationService _navigationService;

		private VisualElement _blurRootView;
		private bool _disposed = false;

		public PopupBlurOverlayViewModel(INavigationService navigationService)
		{
			_navigationService = navigationService;
			UpdateBlurRootView(_navigationService.Current.Page);

			_navigationService.PageChanged += HandleOnPageChanged;
		}

		public VisualElement BlurRootView
		{
			get => _blurRootView;
			set
			{
				if (_blurRootView == value)
				{
					return;
				}

				_blurRootView = value;
				RaisePropertyChanged(nameof(BlurRootView));
			}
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
				// Only the latest root is re-enabled here; a page replaced earlier through PageChanged
				// was re-enabled when it was replaced.
				if (BlurRootView != null)
				{
					BlurRootView.IsEnabled = true;
				}
				_navigationService.PageChanged -= HandleOnPageChanged;
			}
		}

		private void UpdateBlurRootView(Page page)
		{
			// Re-enabling the previous root first means a page that was navigated away from is not
			// left disabled.
			if (BlurRootView != null)
			{
				BlurRootView.IsEnabled = true;
			}

			// For a ContentPage only its Content is disabled, not the page itself; any other page
			// is disabled whole.
			if (page is ContentPage cp)
			{
				BlurRootView = cp.Content;
			}
			else
			{
				BlurRootView = page;
			}
			
			if (BlurRootView != null)
			{
				BlurRootView.IsEnabled = false;
			}
		}

		private void HandleOnPageChanged(NavigationChangeEventArgs args)
		{ 
			UpdateBlurRootView(args.NewPage);
		}
	}
}
