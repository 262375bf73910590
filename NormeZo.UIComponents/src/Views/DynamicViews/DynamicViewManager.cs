/*
 * Manages views that are shown and dismissed on demand through a platform-specific native manager,
 * and keeps the list of views currently on screen. It creates DynamicView wrappers, and one
 * semaphore serializes Show and Dismiss. Both run their work on the main thread through a wrapper
 * that lets the caller await it. Each raises lifecycle events that DynamicView instances listen to
 * in order to advance their own state. Touches outside a tracked view come from the native layer,
 * orientation changes come from the device service, and both are relayed to the tracked views.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Threading;
using System.Threading.Tasks;
using NormeZo.CrossDevice;
using NormeZo.UIComponents.Animations;
using NormeZo.UIComponents.Utils;
using NormeZo.UIComponents.Views.DynamicViews.Internal;
using Xamarin.Forms;

namespace NormeZo.UIComponents.Views.DynamicViews
{
	public class DynamicViewManager : IDynamicViewManager, IDisposable
	{
		/// <summary>
		/// Default is served from this factory, which is handed a lambda that builds a new
		/// DynamicViewManager.
		/// </summary>
		private static DefaultInstanceFactory<IDynamicViewManager> _defaultInstanceFactory = new DefaultInstanceFactory<IDynamicViewManager>(() => new DynamicViewManager());

		/// <summary>
		/// Each event starts with an empty handler so the Invoke calls below need no null check
		/// when nobody has subscribed.
		/// </summary>
		public event EventHandler<DynamicViewEventArgs> ViewAddedToScreen = (a, b) => { };
		public event EventHandler<DynamicViewEventArgs> ViewDisplaying = (a, b) => { };
		public event EventHandler<DynamicViewEventArgs> ViewDisplayed = (a, b) => { };
		public event EventHandler<DynamicViewEventArgs> ViewDismissing = (a, b) => { };
		public event EventHandler<TouchOutsideEventArgs> TouchedOutside = (a, b) => { };

		private readonly List<IDynamicView> _views = new List<IDynamicView>();
		/// <summary>
		/// _mutex lets only one Show or Dismiss run at a time and is held until its main-thread
		/// work, including any awaited animation, has finished; _viewsMutex only serializes
		/// DismissAll calls.
		/// </summary>
		private readonly SemaphoreSlim _mutex = new SemaphoreSlim(1, 1);
		private readonly SemaphoreSlim _viewsMutex = new SemaphoreSlim(1, 1);
		private ModalOverlaySettings _modalOverlaySettings = ModalOverlaySettings.Defaults();

		private Element _defaultViewParent;

		/// <summary>
		/// Resolves the native manager through DependencyService and hooks the touch-outside and
		/// orientation events; Dispose removes both subscriptions.
		/// </summary>
		public DynamicViewManager()
		{
			NativeDynamicViewManager = DependencyService.Get<INativeDynamicViewManager>();
			NativeDynamicViewManager.TouchOutsideView += HandleTouchOutsideView;
			NativeDynamicViewManager.ModalOverlaySettings = _modalOverlaySettings;
			CrossDeviceService.Device.OrientationChanged += HandleOrientationChanged;
		}

		public void Dispose()
		{
			Dispose(true);
			GC.SuppressFinalize(this);
		}

		protected virtual void Dispose(bool disposing)
		{
			if (disposing)
			{
				NativeDynamicViewManager.TouchOutsideView -= HandleTouchOutsideView;
				CrossDeviceService.Device.OrientationChanged -= HandleOrientationChanged;
			}
		}

		public static IDynamicViewManager Default => _defaultInstanceFactory.Default;

		public double ModalOverlayAlpha
		{
			get => _modalOverlaySettings.OverlayAlpha;
			// ModalOverlaySettings is a struct, so the changed copy has to be handed to the native
			// manager again or it would keep the previous alpha.
			set
			{
				_modalOverlaySettings.OverlayAlpha = value;
				NativeDynamicViewManager.ModalOverlaySettings = _modalOverlaySettings;
			}
		}

		/// <summary>
		/// Wraps the live list, so the result reflects later adds and removes rather than being a
		/// snapshot.
		/// </summary>
		public IReadOnlyList<IDynamicView> ActiveViews => new ReadOnlyCollection<IDynamicView>(_views);

		public Element DefaultViewParent
		{
			get
			{
				// Falls back to the application's main page on first read and caches it; assigning
				// null makes the next read fetch the main page again.
				if (_defaultViewParent == null)
				{
					_defaultViewParent = Application.Current.MainPage;
				}

				return _defaultViewParent;
			}
			set
			{
				_defaultViewParent = value;
			}
		}

		/// <summary>
		/// Create takes fixed animators reused for every show and dismiss, while
		/// CreateWithProviders takes functions that DynamicView calls to obtain an animator each
		/// time one is needed.
		/// </summary>
		public virtual IDynamicView Create(VisualElement view, AbsoluteViewPosition position, Action<IDynamicView, Rectangle> onLayoutProvider = null, IAnimator showAnimator = null, IAnimator dismissAnimator = null, double offsetY = 0)
		{
			return new DynamicView(this, view, position, onLayoutProvider, showAnimator, dismissAnimator, offsetY);
		}

		public virtual IDynamicView CreateWithProviders(VisualElement view, AbsoluteViewPosition position, Action<IDynamicView, Rectangle> onLayoutProvider = null, Func<IDynamicView, IAnimator> showAnimatorProvider = null, Func<IDynamicView, IAnimator> dismissAnimatorProvider = null, double offsetY = 0)
		{
			return new DynamicView(this, view, position, onLayoutProvider, showAnimatorProvider, dismissAnimatorProvider, offsetY);
		}

		public virtual async Task Show(IDynamicView dynamicView)
		{
			if (dynamicView == null)
			{
				throw new ArgumentNullException("dynamicView");
			}

			// A wrapper without a view is ignored rather than rejected.
			if (dynamicView.View == null)
			{
				return;
			}

			try
			{
				await _mutex.WaitAsync();

				await BeginInvokeOnMainThread(async () =>
				{
					// Only a view without a parent is attached to DefaultViewParent; Dismiss later
					// detaches it only if its parent is still that element.
					if (dynamicView.View.Parent == null)
					{
						dynamicView.View.Parent = DefaultViewParent;
					}

					NativeDynamicViewManager.Show(dynamicView);
					// The view enters _views before ViewAddedToScreen is raised, so handlers
					// already see it in ActiveViews and in touch-outside filtering.
					_views.Add(dynamicView);
					ViewAddedToScreen.Invoke(this, new DynamicViewEventArgs(dynamicView));

					// Waits 50 ms after the added event before raising ViewDisplaying and starting
					// the show animation.
					await Task.Delay(50);

					ViewDisplaying.Invoke(this, new DynamicViewEventArgs(dynamicView));

					var animator = dynamicView.ShowAnimator();
					if (animator != null)
					{
						await animator.Animate(dynamicView.View);
					}

					ViewDisplayed.Invoke(this, new DynamicViewEventArgs(dynamicView));
				});
			}
			finally
			{
				_mutex.Release();
			}
		}

		public virtual async Task Dismiss(IDynamicView dynamicView)
		{
			if (dynamicView == null)
			{
				throw new ArgumentNullException("dynamicView");
			}

			if (dynamicView.View == null)
			{
				return;
			}

			try
			{
				await _mutex.WaitAsync();

				await BeginInvokeOnMainThread(async () =>
				{
					// These finishing steps run either through the dismiss animator as its
					// completion delegate or directly when there is no animator. They dispose the
					// view if it is disposable, remove it natively and from _views, and detach the
					// default parent. They then run EndDismissAction and notify the wrapper.
					Action<VisualElement> onComplete = (v) =>
					{
						if (dynamicView.View is IDisposable disposableView)
						{
							disposableView.Dispose();
						}

						NativeDynamicViewManager.Dismiss(dynamicView);

						if (_views.Contains(dynamicView))
						{
							_views.Remove(dynamicView);
						}

						if (dynamicView.View.Parent == DefaultViewParent)
						{
							dynamicView.View.Parent = null;
						}

						dynamicView.EndDismissAction?.Invoke();
						dynamicView.Dismiss();
					};

					// ViewDismissing is raised before any animation starts.
					ViewDismissing.Invoke(this, new DynamicViewEventArgs(dynamicView));

					var animator = dynamicView.DismissAnimator();
					if (animator != null)
					{
						animator.OnCompleteDelegate = onComplete;
						await animator.Animate(dynamicView.View);
					}
					else
					{
						onComplete(dynamicView.View);
					}
				});
			}
			finally
			{
				_mutex.Release();
			}
		}

		public virtual async Task DismissAll()
		{
			try
			{
				await _viewsMutex.WaitAsync();

				// Iterates a copy because each Dismiss removes its view from _views; the views are
				// dismissed one after another, each awaited.
				var array = _views.ToArray();
				foreach (var dynamicView in array)
				{
					if (dynamicView != null)
					{
						await Dismiss(dynamicView);
					}
				}
			}
			finally
			{
				_viewsMutex.Release();
			}
		}

		protected INativeDynamicViewManager NativeDynamicViewManager { get; set; }

		protected virtual void HandleTouchOutsideView(object sender, TouchOutsideEventArgs args)
		{
			// Ignores views this manager is not tracking; the click-outside action runs only on
			// touch up, but TouchedOutside is raised for every touch action.
			if (_views.Contains(args.View))
			{
				if (args.Action == TouchAction.TouchUp)
				{
					args.View.ClickOutsideViewAction?.Invoke();
				}

				TouchedOutside.Invoke(this, args);
			}
		}

		protected virtual void HandleOrientationChanged(object sender, CrossDevice.Core.DeviceOrientation v)
		{
			// Relayouts every tracked view on the main thread, where Show and Dismiss also change
			// _views.
			Device.BeginInvokeOnMainThread(() =>
			{
				foreach (var view in _views)
				{
					NativeDynamicViewManager.UpdateLayout(view);
				}
			});
		}

		/// <summary>
		/// Queues the async action on the main thread and returns a task that finishes when that
		/// action does. Success sets a result, a TaskCanceledException marks the task canceled, and
		/// any other exception is passed on to the awaiting caller.
		/// </summary>
		private Task BeginInvokeOnMainThread(Func<Task> action)
		{
			var tcs = new TaskCompletionSource<object>();

			Device.BeginInvokeOnMainThread(async () =>
			{
				try
				{
					await action.Invoke();
					tcs.TrySetResult(null);
				}
				catch (TaskCanceledException)
				{
					tcs.TrySetCanceled();
				}
				catch (Exception e)
				{
					tcs.TrySetException(e);
				}
			});

			return tcs.Task;
		}
	}
}
