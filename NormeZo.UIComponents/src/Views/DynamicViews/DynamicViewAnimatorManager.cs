/*
 * Creates dynamic views through IDynamicViewManager with one of two animation styles: a fade or a
 * vertical slide. For a fade, both animators are built at once from the bare view. For a slide,
 * the manager gets provider lambdas, so the animators are built from the IDynamicView, and a
 * native-layout callback shifts a hidden view by a distance taken from its laid-out height.
 * GetYTranslateDelta supplies that distance and also the dismiss target, so the slide-in start and
 * the slide-out end depend on the view's AbsoluteViewPosition.
 */
using NormeZo.CrossDevice;
using NormeZo.CrossDevice.Info;
using NormeZo.LoggerFacade;
using NormeZo.UIComponents.Animations;
using NormeZo.UIComponents.Utils;
using Xamarin.Forms;

namespace NormeZo.UIComponents.Views.DynamicViews
{
	public class DynamicViewAnimatorManager : IDynamicViewAnimatorManager
	{
		#region Default 

		private readonly IDynamicViewManager _manager;
		private readonly IDisplayInformationsService _infoService;
		private readonly IAnimatorFactory _animatorFactory;

		/// <summary>
		/// The factory lambda passes the display service last because the constructor takes it
		/// third, not in field order.
		/// </summary>
		private static DefaultInstanceFactory<IDynamicViewAnimatorManager> _defaultInstanceFactory = new DefaultInstanceFactory<IDynamicViewAnimatorManager> (() =>
			new DynamicViewAnimatorManager (
				DynamicViewManager.Default,
				AnimatorFactory.Default,
				CrossDeviceService.DisplayInfo
		));

		public static IDynamicViewAnimatorManager Default => _defaultInstanceFactory.Default;

		#endregion


		#region Properties 

		public Easing FadeInEasing { get; set; } = Easing.Linear;

		public Easing FadeOutEasing { get; set; } = Easing.Linear;

		/// <summary>
		/// The slide decelerates on the way in and accelerates on the way out, while both fades run
		/// linearly.
		/// </summary>
		public Easing TranslateInEasing { get; set; } = Easing.CubicOut;

		public Easing TranslateOutEasing { get; set; } = Easing.CubicIn;

		#endregion


		#region Constructor 
		public DynamicViewAnimatorManager (
			IDynamicViewManager manager,
			IAnimatorFactory animatorFactory,
			IDisplayInformationsService infoService)
		{
			_manager = manager;
			_animatorFactory = animatorFactory;
			_infoService = infoService;
		}

		#endregion


		#region Manager 

		public IDynamicViewManager ViewManager => _manager;

		/// <summary>
		/// The show fade goes from opacity 0 to 1; the dismiss fade starts at 1 and ends at 0.
		/// Both animators are built now, before layout.
		/// </summary>
		public IDynamicView CreateWithFade (VisualElement view, AbsoluteViewPosition position, uint animationLength = 250, double offsetY = 0)
		{
			return _manager.Create (
				view,
				position,
				OnFadeNativeLayout,
				_animatorFactory.FadeTo (view, 0, 1, FadeInEasing, animationLength),
				_animatorFactory.FadeTo (view, 1, 0, FadeOutEasing, animationLength),
				offsetY
			);
		}

		public IDynamicView CreateWithTranslate (VisualElement view, AbsoluteViewPosition position, uint animationLength = 250, double offsetY = 0)
		{
			// The providers capture animationLength, and the dismiss provider reads the view's
			// height at the moment it is asked for.
			return _manager.CreateWithProviders (
				view,
				position,
				OnTranslateNativeLayout,
				(dynamicView) => GetTranslateShowAnimator (dynamicView, animationLength),
				(dynamicView) => GetTranslateDismissAnimator (dynamicView, animationLength),
				offsetY
			);
		}

		#endregion


		#region Calculate position 

		private double GetYTranslateDelta (VisualElement view, AbsoluteViewPosition position)
		{
			return GetYTranslateDelta (view.Height, position);
		}

		/// <summary>
		/// The result is the Y offset that sits the view just outside its resting place. With a
		/// view 80 high, Top gives -80 and Bottom gives 80. For Center on a display 800 high with a
		/// view 100 high, it gives 400 + 50 = 450. Default and unknown positions give 0, so the
		/// view does not slide.
		/// </summary>
		private double GetYTranslateDelta (double viewHeight, AbsoluteViewPosition position)
		{
			switch (position) {
				case AbsoluteViewPosition.Top:
					return -viewHeight;
				case AbsoluteViewPosition.Bottom:
					return viewHeight;
				case AbsoluteViewPosition.Center:
					return _infoService.Height / 2 + viewHeight / 2;
				case AbsoluteViewPosition.Default:
				default:
					return 0;
			}
		}

		#endregion


		#region Native Layout Callback 

		void OnFadeNativeLayout (IDynamicView dynamicView, Rectangle bounds)
		{
			if (dynamicView.IsHidden ()) {
				dynamicView.View.Opacity = 0;
			}
		}

		/// <summary>
		/// This uses bounds.Height from the layout pass, not View.Height. It adds the delta to the
		/// current TranslationY, and only while the view is still WaitingToDisplay or Dismissed.
		/// </summary>
		void OnTranslateNativeLayout (IDynamicView dynamicView, Rectangle bounds)
		{
			if (dynamicView.IsHidden ()) {
				var yTranslateDelta = GetYTranslateDelta (
					bounds.Height,
					dynamicView.Position
				);
				dynamicView.View.TranslationY += yTranslateDelta;
			}
		}

		#endregion


		#region Animator 

		IAnimator GetTranslateShowAnimator (IDynamicView dynamicView, uint animationLength)
		{
			// Showing always slides back to zero translation, whatever offset the layout callback
			// applied.
			return _animatorFactory.TranslateTo (
				dynamicView.View,
				0,
				0,
				TranslateInEasing,
				animationLength
			);
		}

		IAnimator GetTranslateDismissAnimator (IDynamicView dynamicView, uint animationLength)
		{
			// The dismiss target is computed from View.Height, so a view that has been resized
			// slides out by its current height.
			var yTranslateDelta = GetYTranslateDelta (
				dynamicView.View,
				dynamicView.Position
			);
			return _animatorFactory.TranslateTo (
				dynamicView.View,
				0,
				yTranslateDelta,
				TranslateOutEasing,
				animationLength
			);
		}

		#endregion
	}
}
