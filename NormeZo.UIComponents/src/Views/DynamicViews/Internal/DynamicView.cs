/*
 * Wraps a VisualElement with the position, layout callback, offset and animators the dynamic view
 * manager needs, and tracks its display state. Show records the display options, subscribes to the
 * manager's shared lifecycle events and asks the manager to show it. The state then advances
 * through those event handlers, each of which ignores events for other views. Dismiss asks the
 * manager to dismiss, marks the view dismissed and removes the subscriptions. UpdateLayout
 * measures the view against the screen or a given size and lays it out at the origin.
 */
using System;
using System.Threading.Tasks;
using NormeZo.UIComponents.Animations;
using NormeZo.UIComponents.Utils;
using Xamarin.Forms;

namespace NormeZo.UIComponents.Views.DynamicViews.Internal
{
	public class DynamicView : IDynamicView
	{
		private readonly IDynamicViewManager _manager;
		private readonly IAnimator _showAnimator;
		private readonly IAnimator _dismissAnimator;
		private readonly Action<IDynamicView, Rectangle> _onLayoutActionProvider;
		private readonly Func<IDynamicView, IAnimator> _showAnimatorProvider;
		private readonly Func<IDynamicView, IAnimator> _dismissAnimatorProvider;
		private double _offsetY;

		/// <summary>
		/// Fixed-animator form: the same animator objects are returned on every show and dismiss,
		/// and the provider fields stay null.
		/// </summary>
		public DynamicView(IDynamicViewManager manager, VisualElement view, AbsoluteViewPosition position, Action<IDynamicView, Rectangle> onNativeLayoutProvider = null, IAnimator showAnimator = null, IAnimator dismissAnimator = null, double offsetY = 0) : this(manager, view, position, onNativeLayoutProvider, offsetY)
		{
			_showAnimator = showAnimator;
			_dismissAnimator = dismissAnimator;
		}

		/// <summary>
		/// Provider form: the functions are called with this view each time ShowAnimator or
		/// DismissAnimator is asked.
		/// </summary>
		public DynamicView(IDynamicViewManager manager, VisualElement view, AbsoluteViewPosition position, Action<IDynamicView, Rectangle> onLayoutProvider = null, Func<IDynamicView, IAnimator> showAnimatorProvider = null, Func<IDynamicView, IAnimator> dismissAnimatorProvider = null, double offsetY = 0) : this(manager, view, position, onLayoutProvider, offsetY)
		{
			_showAnimatorProvider = showAnimatorProvider;
			_dismissAnimatorProvider = dismissAnimatorProvider;
		}

		/// <summary>
		/// Shared by both public constructors; a null manager or view throws ArgumentNullException.
		/// Assigning OffsetY here raises nothing because no change handler can be set yet.
		/// </summary>
		private DynamicView(IDynamicViewManager manager, VisualElement view, AbsoluteViewPosition position, Action<IDynamicView, Rectangle> onLayoutProvider = null, double offsetY = 0)
		{
			_manager = manager ?? throw new ArgumentNullException("manager");

			View = view ?? throw new ArgumentNullException("view");
			Position = position;

			_onLayoutActionProvider = onLayoutProvider;

			OffsetY = offsetY;
		}

		public bool Animated { get; set; }
		public AbsoluteViewPosition Position { get; private set; }
		public VisualElement View { get; private set; }
		public DynamicViewState State { get; private set; }
		public bool IsModal { get; private set; }
		public bool DetectOnlyTouchDownOutside { get; private set; }
		public event EventHandler MeasureInvalidated = (a, b) => { };
		public Action EndDismissAction { get; private set; }
		public Action DisplayedAction { get; private set; }
		public Action ClickOutsideViewAction { get; private set; }
		public VisualElement AccessibleFocusView { get; set; }
		public bool DisableIOSAutomaticKeyboardShift { get; set; }

		public double OffsetY
		{
			get => _offsetY;
			set
			{
				// Raises OnOffsetYPropertyChanged with null args on every assignment, even when
				// the value is unchanged.
				_offsetY = value;
				OnOffsetYPropertyChanged?.Invoke(this, null);
			}
		}

		public EventHandler OnOffsetYPropertyChanged { get; set; }

		public async Task Show(bool modal = false, bool detectOnlyTouchDownOutside = false, Action endDismissAction = null,
			 Action clickOutsideViewAction = null, Action displayedAction = null)
		{
			// Proceeds only when IsWaitingToDisplay or IsDismissed reports true; otherwise the
			// call does nothing.
			if (this.IsWaitingToDisplay() || this.IsDismissed())
			{
				IsModal = modal;
				DetectOnlyTouchDownOutside = detectOnlyTouchDownOutside;
				EndDismissAction = endDismissAction;
				DisplayedAction = displayedAction;
				ClickOutsideViewAction = clickOutsideViewAction;

				// Subscribes before calling the manager so the handlers catch the events it raises
				// during that call.
				_manager.ViewAddedToScreen += HandleOnDynamicViewAddedToScreen;
				_manager.ViewDisplaying += HandleOnDynamicViewDisplaying;
				_manager.ViewDisplayed += HandleOnDynamicViewDisplayed;
				View.MeasureInvalidated += HandleOnViewMeasureInvalidated;

				await _manager.Show(this);
			}
		}

		public async Task Dismiss()
		{
			if (this.IsDisplayed())
			{
				// State stays Dismissing for the whole manager call and becomes Dismissed only
				// after it returns; the event subscriptions made by Show are then removed.
				State = DynamicViewState.Dismissing;
				await _manager.Dismiss(this);
				State = DynamicViewState.Dismissed;

				_manager.ViewAddedToScreen -= HandleOnDynamicViewAddedToScreen;
				_manager.ViewDisplaying -= HandleOnDynamicViewDisplaying;
				_manager.ViewDisplayed -= HandleOnDynamicViewDisplayed;
				View.MeasureInvalidated -= HandleOnViewMeasureInvalidated;
			}
		}

		/// <summary>
		/// A fixed animator wins over a provider; with neither, null means no animation.
		/// </summary>
		public IAnimator ShowAnimator()
		{
			if (_showAnimator != null)
				return _showAnimator;
			else if (_showAnimatorProvider != null)
				return _showAnimatorProvider(this);
			else
				return null;
		}

		public IAnimator DismissAnimator()
		{
			if (_dismissAnimator != null)
				return _dismissAnimator;
			else if (_dismissAnimatorProvider != null)
				return _dismissAnimatorProvider(this);
			else
				return null;
		}

		/// <summary>
		/// Subtracts the margin from the available size, measures, clamps the request to that size
		/// and lays out at 0,0. For example, 400×800 with a margin of 10 on every side gives
		/// 380×780, and a request of 500×300 then yields a 380×300 rectangle. The layout callback
		/// sees the rectangle before View.Layout runs.
		/// </summary>
		public void UpdateLayout(double width, double height)
		{
			var frame = GetMargin();
			var wantedWidth = width - frame.HorizontalThickness;
			var wantedHeight = height - frame.VerticalThickness;

			var measuredView = View.Measure(wantedWidth, wantedHeight, MeasureFlags.None);

			var rect = new Rectangle(0, 0, Math.Min(measuredView.Request.Width, wantedWidth), Math.Min(measuredView.Request.Height, wantedHeight));

			_onLayoutActionProvider?.Invoke(this, rect);
			View.Layout(rect);
		}

		public void UpdateLayout()
		{
			// Uses the screen size reported by ScreenUtils.
			var width = ScreenUtils.GetActualScreenWidth();
			var height = ScreenUtils.GetActualScreenHeight();
			UpdateLayout(width, height);
		}

		public Thickness GetMargin()
		{
			// Only View subclasses carry a Margin; other visual elements count as having zero
			// margin.
			if (View is View v)
				return v.Margin;
			else
				return new Thickness(0,0,0,0);
		}

		private void HandleOnDynamicViewAddedToScreen(object sender, DynamicViewEventArgs args)
		{
			// Moves to WillBeDisplayed only from the hidden state; the other handlers set their
			// state unconditionally for this view.
			if (args?.View != null && args.View == this && this.IsHidden())
			{
				State = DynamicViewState.WillBeDisplayed;
			}
		}

		private void HandleOnDynamicViewDisplaying(object sender, DynamicViewEventArgs args)
		{
			if (args?.View != null && args.View == this)
			{
				State = DynamicViewState.Displaying;
			}
		}

		private void HandleOnDynamicViewDisplayed(object sender, DynamicViewEventArgs args)
		{
			if (args?.View != null && args.View == this)
			{
				State = DynamicViewState.Displayed;
				// DisplayedAction runs after State is already Displayed.
				DisplayedAction?.Invoke();
			}
		}

		private void HandleOnViewMeasureInvalidated(object sender, EventArgs args)
		{
			// Re-raises the wrapped view's notification with this object as sender.
			MeasureInvalidated.Invoke(this, args);
		}
	}
}
