/*
 * Shows and dismisses dynamic views on the current activity's root view group. Show hooks the
 * root's layout changes, switches the window to resize for the soft keyboard while any view is
 * shown, adds a modal overlay when requested, then a DynamicContainerView hosting the Forms view,
 * and finally a shared full-screen touch-outside detector on top. Three dictionaries keyed by the
 * dynamic view track its root, container and overlay. Dismiss removes from each, unhooking a root
 * no other view uses and restoring the soft-input mode when none remain.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Android.Content;
using Android.Runtime;
using Android.Views;
using Xamarin.Forms.Platform.Android;
using Application = Android.App.Application;

using IDynamicView = NormeZo.UIComponents.Views.DynamicViews.IDynamicView;
using INativeDynamicViewManager = NormeZo.UIComponents.Views.DynamicViews.Internal.INativeDynamicViewManager;
using NormeZo.UIComponents.Droid.Utils;
using NormeZo.UIComponents.Views.DynamicViews.Internal;
using NormeZo.UIComponents.Views.DynamicViews;
using NormeZo.Utils.Droid;
using Android.App;

namespace NormeZo.UIComponents.Droid.Views.DynamicViews
{
    [Preserve]
    public class NativeDynamicViewManager : INativeDynamicViewManager
    {
        /// <summary>
        /// Starts with an empty delegate, so it can be raised without a null check.
        /// </summary>
        public event System.EventHandler<TouchOutsideEventArgs> TouchOutsideView = delegate {};

        private Activity CurrentActivity
        {
            get
            {
                return PlatformUtils.Activity;
            }
        }

        /// <summary>
        /// The shared detector view reads this list's Data live, so adding or removing here changes
        /// which detector it consults.
        /// </summary>
        private readonly TouchOutsideDetectorList _touchDetectors = new TouchOutsideDetectorList();

        private readonly Dictionary<IDynamicView, ViewGroup> _rootViews = new Dictionary<IDynamicView, ViewGroup>();
        private readonly Dictionary<IDynamicView, DynamicContainerView> _views = new Dictionary<IDynamicView, DynamicContainerView> ();
        private readonly Dictionary<IDynamicView, OverlayView> _overlayViews = new Dictionary<IDynamicView, OverlayView>();

        /// <summary>
        /// A single detector view serves every dynamic view; it is rebuilt when the current
        /// activity changes.
        /// </summary>
        private TouchOutsideDetectorView _touchDetectorView;

        public ModalOverlaySettings ModalOverlaySettings
        {
            get;
            set;
        }

        public void Show(IDynamicView dynamicView)
        {
            // Without a root view nothing is recorded, so a later Dismiss for this view finds no
            // entries.
            var rootView = ViewUtils.GetRootView<ViewGroup>();
            if (rootView == null)
            {
                return;
            }

            // Subscribes only when no other shown view already uses this root, so the handler is
            // never attached twice to one root.
            if(!_rootViews.ContainsValue(rootView))
            {
                rootView.LayoutChange += HandleOnRootViewLayoutChange;
            }

            // Dictionary.Add throws if this dynamic view is already shown and has not been
            // dismissed.
            _rootViews.Add(dynamicView, rootView);

            // The new view is not yet in _views, so a count of 0 means it is the first one shown.
            if(_views.Count == 0)
            {
                CurrentActivity.Window.SetSoftInputMode(SoftInput.AdjustResize);
            }

            // Added before the container, so the overlay sits beneath it.
            var overlayView = CreateOverlayView(dynamicView);
            if(overlayView != null)
            {
                overlayView.Show(rootView);
                _overlayViews.Add(dynamicView, overlayView);
            }

            var containerView = CreateDynamicContainerView();
            _views.Add(dynamicView, containerView);
            // The container joins the root before InitFormsView, because UpdateFrame returns early
            // while the container has no parent.
            rootView.AddView(containerView);

            containerView.InitFormsView(dynamicView);

            // The hosted native view is the area counted as inside. The shared detector view is
            // detached and re-added last, so it lies above every view in this root.
            var touchableView = CreateTouchDetectorView(dynamicView, containerView.NativeView);
            touchableView.RemoveFromParent();

            rootView.AddView(touchableView);
        }

        public void Dismiss(IDynamicView dynamicView)
        {
            // Get rootView
            if(_rootViews.ContainsKey(dynamicView))
            {
                var rootView = _rootViews[dynamicView];
                _rootViews.Remove(dynamicView);

                if(rootView != null && !_rootViews.ContainsValue(rootView))
                {
                    rootView.LayoutChange -= HandleOnRootViewLayoutChange;
                }
            }

            if(_overlayViews.ContainsKey(dynamicView))
            {
                _overlayViews[dynamicView].Hide();
                _overlayViews.Remove(dynamicView);
            }

            if (_views.ContainsKey(dynamicView))
            {
                var containerView = _views[dynamicView];
                _views.Remove(dynamicView);

                if(containerView != null)
                {
                    containerView.RemoveFromParent();
                    containerView.Dispose();
                }
            }

            // This also runs when the dismissed view was never shown, as long as no views remain.
            if(_views.Count == 0)
            {
                CurrentActivity.Window.SetSoftInputMode(SoftInput.AdjustUnspecified);
            }

            // Remove TouchDetectorView.
            var detector = _touchDetectors.Find(dynamicView);
            // When the last detector is removed, the shared detector view is detached but kept for
            // reuse.
            if(detector?.TouchableView != null)
            {
                _touchDetectors.Remove(dynamicView);
                if(_touchDetectors.Count == 0)
                {
                    _touchDetectorView.RemoveFromParent();
                }
            }
        }

        public void UpdateLayout(IDynamicView dynamicView)
        {
            if (_views.ContainsKey(dynamicView))
            {
                var nativeView = _views [dynamicView];
                (nativeView as DynamicContainerView).UpdateLayout();
            }
        }

        /// <summary>
        /// Returns null for non-modal views. ModalOverlaySettings is dereferenced here, so it must
        /// be set before a modal view is shown.
        /// </summary>
        private OverlayView CreateOverlayView(IDynamicView dynView)
        {
            if (!dynView.IsModal)
            {
                return null;
            }

            var view = new OverlayView(CurrentActivity)
            {
                LayoutParameters = new ViewGroup.LayoutParams(ViewGroup.LayoutParams.MatchParent, ViewGroup.LayoutParams.MatchParent),
                OverlayAlpha = (float)ModalOverlaySettings.OverlayAlpha,
                FadeDuration = (int)ModalOverlaySettings.OverlayFadeLength
            };

            return view;
        }

        private DynamicContainerView CreateDynamicContainerView()
        {
            return new DynamicContainerView(CurrentActivity);
        }

        /// <summary>
        /// The callback converts the motion action and raises TouchOutsideView with the dynamic
        /// view that registered it.
        /// </summary>
        private TouchOutsideDetectorView CreateTouchDetectorView(IDynamicView dynamicView, View touchableView)
        {
            if(_touchDetectorView == null || _touchDetectorView.Context != CurrentActivity)
            {
                // A detector view from another activity is detached and disposed before a new one
                // is made.
                if(_touchDetectorView != null)
                {
                    _touchDetectorView.RemoveFromParent();
                    _touchDetectorView.Dispose();
                }

                _touchDetectorView = new TouchOutsideDetectorView(CurrentActivity, _touchDetectors.Data);
                _touchDetectorView.LayoutParameters = new ViewGroup.LayoutParams(ViewGroup.LayoutParams.MatchParent, ViewGroup.LayoutParams.MatchParent);
            }

            _touchDetectors.Add(dynamicView, touchableView, e => {
                TouchOutsideView(this, new TouchOutsideEventArgs(dynamicView, e.Action.ToTouchAction()));
            });

            return _touchDetectorView;
        }

        /// <summary>
        /// Each dynamic view whose stored root is the sender gets its layout refreshed.
        /// </summary>
        private void HandleOnRootViewLayoutChange(object sender, View.LayoutChangeEventArgs e)
        {
            var dynamicViews = _rootViews.Where(pair => pair.Value == sender);
            foreach(var pair in dynamicViews)
            {
                UpdateLayout(pair.Key);
            }
        }
    }
}
