/*
 * Shows a Forms view as an overlay in the current activity's content view, at the top or bottom,
 * and reports taps outside it. ShowSnackbar replaces any current overlay, lays out the view,
 * creates its native renderer and adds it to the root, then adds a full-screen detector view above
 * it. While the overlay is shown, a root layout-change handler resizes it to the root width and
 * lays it out again. DismissSnackbar removes the native view and that handler and clears the
 * references. The detector view is kept for reuse and raises nothing while it has no renderer.
 */
using Android.Content;
using Android.Runtime;
using Android.Views;
using Plugin.CurrentActivity;
using SeldeTo.Core.Services.Messages;
using SeldeTo.Core.Services.Messages.Enum;
using System;
using NormeZo.Commons.Droid.Utils;
using Xamarin.Forms;
using Xamarin.Forms.Platform.Android;

namespace SeldeTo.Core.Droid.Services.Messages.Impl
{
    public class NativeSnackbarManager : INativeSnackbarManager
    {
        private Xamarin.Forms.View _snackbarView;
        private IVisualElementRenderer _snackbarViewRenderer;

        private Android.Views.View _nativeSnackbar;

        private TouchOutsideDetectorView _touchDetectorView;

        private SnackbarPosition _position;

        public event Action TouchOutsideSnackbar;

        /// <summary>
        /// Content view of the current activity, or null when there is no activity.
        /// </summary>
        static ViewGroup RootView
        {
            get
            {
                var activity = CrossCurrentActivity.Current.Activity;

                return activity?.Window.DecorView.FindViewById<ViewGroup>(Android.Resource.Id.Content);
            }
        }

        public void ShowSnackbar(Xamarin.Forms.View snackbarView, SnackbarPosition position = SnackbarPosition.Top)
        {
            var rootView = RootView;

            if (rootView is object)
            {
                // Clears any previous overlay first so only one is shown and its layout-change
                // handler is removed.
                DismissSnackbar();

                _position = position;

                _snackbarView = snackbarView;

                // Layout runs before the renderer is created, so the native view starts from these
                // bounds.
                LayoutSnackbar();

                rootView.LayoutChange += HandleOnRootViewLayoutChange;

                _snackbarViewRenderer = Platform.CreateRenderer(_snackbarView);

                _nativeSnackbar = _snackbarViewRenderer.ViewGroup;

                rootView.AddView(_nativeSnackbar);


                LayoutTouchView();

                // The reused detector is removed and added again so it sits above the new snackbar
                // and gets touches first.
                _touchDetectorView.RemoveFromParent();
                rootView.AddView(_touchDetectorView);
            }
        }

        public void DismissSnackbar()
        {
            if (_nativeSnackbar is object)
            {
                _nativeSnackbar.RemoveFromParent();

                var rootView = RootView;
                if (rootView is object)
                {
                    // The handler is removed only if a root view exists; the references are
                    // cleared either way.
                    rootView.LayoutChange -= HandleOnRootViewLayoutChange;
                }

                _nativeSnackbar = null;

                _snackbarViewRenderer = null;
                _snackbarView = null;

                if (_touchDetectorView is object)
                {
                    _touchDetectorView.TouchableViewRenderer = null;
                }
            }
        }

        void LayoutTouchView()
        {
            // Created once at full-screen size; later shows only point it at the new renderer.
            if (_touchDetectorView == null)
            {
                _touchDetectorView = new TouchOutsideDetectorView(CrossCurrentActivity.Current.Activity, _snackbarViewRenderer, HandleOnTouchOutsideSnackbar);

                var layoutParams = new ViewGroup.LayoutParams(ViewGroup.LayoutParams.MatchParent, ViewGroup.LayoutParams.MatchParent);

                _touchDetectorView.LayoutParameters = layoutParams;
            }
            else
            {
                _touchDetectorView.TouchableViewRenderer = _snackbarViewRenderer;
            }
        }

        void LayoutSnackbar()
        {
            // Unbounded constraints give the view's own requested size.
            var snackbarSize = _snackbarView.GetSizeRequest(double.MaxValue, double.MaxValue);

            Rectangle regionBoundingBox;

            switch (_position)
            {
                case SnackbarPosition.Bottom:
                    // Bottom places y at the converted root height minus the view height: if the
                    // root converts to 800 and the view is 60 high, y is 740.
                    double bottomEdge = PlatformUtils.ConvertValueFromPixelsToDensity(RootView.Height);

                    regionBoundingBox = new Rectangle(0, bottomEdge - snackbarSize.Request.Height, snackbarSize.Request.Width, snackbarSize.Request.Height);
                    break;
                default:
                    regionBoundingBox = new Rectangle(0, 0, snackbarSize.Request.Width, snackbarSize.Request.Height);
                    break;
            }

            _snackbarView.Layout(regionBoundingBox);
        }

        void HandleOnRootViewLayoutChange(object sender, Android.Views.View.LayoutChangeEventArgs e)
        {
            var rootView = RootView;
            if (rootView is object && _snackbarView is object)
            {
                // Width follows the root width converted with PlatformUtils, then the bounds and
                // the native layout are refreshed.
                _snackbarView.WidthRequest = PlatformUtils.ConvertValueFromPixelsToDensity(rootView.Width);

                LayoutSnackbar();

                if (_snackbarViewRenderer is object)
                {
                    _snackbarViewRenderer.UpdateLayout();
                }
            }
        }

        void HandleOnTouchOutsideSnackbar()
        {
            TouchOutsideSnackbar?.Invoke();
        }

        class TouchOutsideDetectorView : Android.Views.View
        {
            private readonly Action _onTouchOutsideAction;

            public TouchOutsideDetectorView(Context context, IVisualElementRenderer touchableViewRenderer, Action onTouchOutsideAction)
                : base(context)
            {
                TouchableViewRenderer = touchableViewRenderer;

                _onTouchOutsideAction = onTouchOutsideAction;
            }

            public IVisualElementRenderer TouchableViewRenderer { get; internal set; }

            Android.Views.View TouchableView => TouchableViewRenderer?.ViewGroup;

            /// <summary>
            /// Both views fill the same root, so the touch point and the snackbar's position share
            /// coordinates; only a touch outside the snackbar fires the callback.
            /// </summary>
            public override bool OnTouchEvent(MotionEvent e)
            {
                if (TouchableView is object && _onTouchOutsideAction is object && !TouchInView(TouchableView, e.GetX(), e.GetY()))
                {
                    _onTouchOutsideAction();
                }

                return base.OnTouchEvent(e);
            }

            /// <summary>
            /// Bounds are inclusive and use GetX/GetY, which include any translation of the view; a
            /// null view counts as outside.
            /// </summary>
            static bool TouchInView(Android.Views.View view, float touchX, float touchY)
            {
                if (view == null)
                {
                    return false;
                }

                var x = view.GetX();
                var xMax = x + view.Width;
                if (touchX < x || touchX > xMax)
                {
                    return false;
                }

                var y = view.GetY();
                var yMax = y + view.Height;
                if (touchY < y || touchY > yMax)
                {
                    return false;
                }

                return true;
            }
        }
    }
}
