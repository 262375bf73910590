/*
 * Hosts a Xamarin.Forms view inside an Android ViewGroup and places it absolutely within its
 * parent. InitFormsView stores the dynamic view, builds a renderer for its Forms view, adds the
 * renderer's native view as the only child and computes a first frame. Measure invalidations,
 * offset changes and external UpdateLayout calls then re-run UpdateFrame, which sizes this
 * container to the native view and chooses X from the margins and Y from Position, OffsetY and
 * margins. Dispose detaches both event handlers and releases the native view once.
 */
using System;
using System.Drawing;
using Android.Content;
using Android.Views;
using Xamarin.Forms;
using Xamarin.Forms.Platform.Android;
using NormeZo.CrossDevice;
using IDynamicView = NormeZo.UIComponents.Views.DynamicViews.IDynamicView;
using NormeZo.UIComponents.Views;
using NormeZo.LoggerFacade;
using NormeZo.Utils.Droid;
using Rectangle = System.Drawing.Rectangle;
using View = Android.Views.View;

namespace NormeZo.UIComponents.Droid.Views.DynamicViews
{
    public class DynamicContainerView : ViewGroup
    {
        /// <summary>
        /// Shared by every instance; used only to record updates that reach an already disposed
        /// view.
        /// </summary>
        private static ILogger Logger = NormeZo.LoggerFacade.Log.ForContext<DynamicContainerView>();

        public DynamicContainerView (Context context) : base (context) 
        {
            InitUI();
        }

        private IDynamicView _dynamicView;
        public IDynamicView DynamicView
        {
            get
            {
                return _dynamicView;
            }
            // Moves the MeasureInvalidated subscription from the old view to the new one, so a
            // replaced or cleared view no longer triggers frame updates.
            private set
            {
                if(_dynamicView != null)
                {
                    _dynamicView.MeasureInvalidated -= HandleOnDynamicViewMeasureInvalidated;
                }

                _dynamicView = value;

                if(_dynamicView != null)
                {
                    _dynamicView.MeasureInvalidated += HandleOnDynamicViewMeasureInvalidated;
                }
            }
        }

        public View NativeView 
        {
            get; 
            private set;
        }

        private IVisualElementRenderer Renderer 
        {
            get;
            set;
        }

        bool _isDisposed = false;

        /// <summary>
        /// The argument must be non-null, since OnOffsetYPropertyChanged is dereferenced after
        /// InitNativeView. DynamicView is assigned first because InitNativeView reads
        /// DynamicView.View.
        /// </summary>
        public void InitFormsView (IDynamicView dynamicView)
        {
            DynamicView = dynamicView;
            InitNativeView();
            DynamicView.OnOffsetYPropertyChanged += HandleOnOffsetYPropertyChanged;
        }

        protected void InitUI ()
        {
        }

        /// <summary>
        /// The flag limits cleanup to the first call made with disposing true; a finalizer-path
        /// call (disposing false) leaves the flag unset and skips managed cleanup.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            base.Dispose(disposing);

            if (!_isDisposed)
            {
                if (disposing)
                {
                    NativeView?.Dispose();
                    NativeView = null;

                    if (DynamicView != null)
                        DynamicView.OnOffsetYPropertyChanged -= HandleOnOffsetYPropertyChanged;
                    // Going through the setter also unsubscribes MeasureInvalidated.
                    DynamicView = null;
                    _isDisposed = true;
                }
            }
        }

        /// <summary>
        /// No children are positioned during the layout pass; this container's bounds and position
        /// come only from UpdateFrame.
        /// </summary>
        protected override void OnLayout (bool changed, int l, int t, int r, int b)
        {

        }

        public void UpdateFrame(bool Animated = false)
        {
            // Returns before doing anything until the container has a parent and a native view
            // exists, which covers calls before InitFormsView and after Dispose.
            if ((Parent == null) || (NativeView == null))
                return;
				
            // Both layouts are refreshed before the native view's Width and Height are read into
            // the frame.
            DynamicView.UpdateLayout();
            Renderer.UpdateLayout();

            Rectangle frame = new Rectangle { Width = NativeView.Width, Height = NativeView.Height };
            Thickness margin = DynamicView.GetMargin();
            frame.X = GetX(frame, margin);

            // There is no default case: any other Position value leaves frame.Y at 0.
            switch (DynamicView.Position)
            {
            case AbsoluteViewPosition.Top:
                frame.Y = GetTopY(margin);
                break;
            case AbsoluteViewPosition.Bottom:
                frame.Y = GetBottomY(frame, margin);
                break;
            case AbsoluteViewPosition.Center:
                frame.Y = GetCenteredY(frame, margin);
                break;
            }

            // Animation is used only when the size is unchanged, because the animator moves X and
            // Y but cannot resize; otherwise bounds are set at the origin and the position is
            // applied as a translation.
            if (Animated && frame.Width == this.Width && frame.Height == this.Height)
            {
                this.Animate().Y(frame.Y).X(frame.X).SetDuration(200).Start();
            }
            else
            {
                Layout(0, 0, frame.Width, frame.Height);
                SetX(frame.Left);
                SetY(frame.Top);
            }

        }

        /// <summary>
        /// Queues UpdateFrame through MainThread.Invoke; an ObjectDisposedException from a view
        /// disposed before the queued work runs is logged at debug level and swallowed.
        /// </summary>
        public void UpdateLayout ()
        {
            MainThread.Invoke(
                () => {
                    try
                    {
                        UpdateFrame();
                    }
                    catch (ObjectDisposedException e)
                    {
                        Logger.Debug("UpdateLayout() : object has been disposed", e);
                    }
                }
            );
        }

        /// <summary>
        /// Example: parent width 1000, frame width 400 gives xCenter 300. Left margin 500 px gives
        /// leftX 500, so X is 500. Left 0 and right 500 give leftX 300 and rightX 500, so X is 1000
        /// - 400 - 500 = 100. With both margins at most 300, leftX equals rightX and the view stays
        /// centered at 300.
        /// </summary>
        private int GetX(Rectangle frame, Thickness margin)
        {
            int xCenter = (((Parent as View).Width / 2) - (frame.Width / 2));
            int leftX = Challenge(ConvertToPixel(margin.Left), xCenter);
            int rightX = Challenge(ConvertToPixel(margin.Right), xCenter);
            return leftX >= rightX ? leftX : (Parent as View).Width - frame.Width - rightX;
        }

        /// <summary>
        /// Offset and top margin are converted to pixels separately and added, measured down from
        /// the parent's top.
        /// </summary>
        private int GetTopY(Thickness margin)
        {
            var y = ConvertToPixel(DynamicView.OffsetY);
            return y + ConvertToPixel(margin.Top);
        }

        /// <summary>
        /// Anchored to the parent's bottom edge; a larger offset or bottom margin moves the view
        /// up.
        /// </summary>
        private int GetBottomY(Rectangle frame, Thickness margin)
        {
            return (Parent as View).Height - frame.Height - ConvertToPixel(DynamicView.OffsetY) - ConvertToPixel(margin.Bottom);
        }

        /// <summary>
        /// Same rule as GetX, applied vertically; only the bottom-anchored branch subtracts
        /// OffsetY, while the top branch ignores it.
        /// </summary>
        private int GetCenteredY(Rectangle frame, Thickness margin)
        {
            int yCenter = ((Parent as View).Height / 2) - (frame.Height / 2);
            int topY = Challenge(ConvertToPixel(margin.Top), yCenter);
            int bottomY = Challenge(ConvertToPixel(margin.Bottom), yCenter);
            return topY >= bottomY ? topY : (Parent as View).Height - frame.Height - ConvertToPixel(DynamicView.OffsetY) - bottomY;
        }

        /// <summary>
        /// Returns the larger value, so a margin moves the view away from the centered coordinate
        /// only when it exceeds that coordinate.
        /// </summary>
        private int Challenge(int margin, int centeredPosition)
        {
            return (margin > centeredPosition) ? margin : centeredPosition;
        }

        /// <summary>
        /// Convert.ToInt32 rounds to the nearest integer, and exact halves go to the even
        /// neighbour.
        /// </summary>
        private int ConvertToPixel(double density)
        {
            return Convert.ToInt32(PlatformUtils.ConvertValueFromDensityToPixels(density));
        }

        /// <summary>
        /// Does nothing when there is no dynamic view or Forms view. Otherwise any previous native
        /// view is detached, a renderer is created with this container's context, and its view is
        /// added as a child before the frame is computed.
        /// </summary>
        private void InitNativeView ()
        {
            if (DynamicView?.View != null)
            {
                if (NativeView != null)
                {
                    NativeView.RemoveFromParent();
                    NativeView = null;
                }

                Renderer = Platform.CreateRendererWithContext(DynamicView.View, Context);
                NativeView = Renderer.View;
                this.AddView(NativeView);
				UpdateFrame(false);
            }
        }

        /// <summary>
        /// Handled exactly like UpdateLayout: queued on the main thread, and an
        /// ObjectDisposedException is only logged.
        /// </summary>
        private void HandleOnDynamicViewMeasureInvalidated(object sender, EventArgs args)
        {
            MainThread.Invoke(
                () => {
                    try
                    {
                        UpdateFrame();
                    }
                    catch (ObjectDisposedException e)
                    {
                        Logger.Debug("HandleOnDynamicViewMeasureInvalidated() : object has been disposed", e);
                    }
                }
            );
        }

        /// <summary>
        /// Runs synchronously and requests animation; UpdateFrame still jumps directly if the size
        /// has changed.
        /// </summary>
        private void HandleOnOffsetYPropertyChanged(object sender, EventArgs e)
        {
			UpdateFrame(true);
        }
    }
}
