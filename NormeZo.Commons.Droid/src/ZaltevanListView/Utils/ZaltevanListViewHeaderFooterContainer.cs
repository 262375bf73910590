/*
 * Wraps one Xamarin.Forms renderer so a Forms view can sit as a header or footer in an Android
 * list. Assigning ChildRenderer swaps the native child view. Measuring asks the Forms element for
 * its height at the container's width and lays it out into that region, and layout then lets the
 * renderer and its tracker apply that result.
 */
using Android.Content;
using Android.Views;

using Xamarin.Forms;
using Xamarin.Forms.Platform.Android;

namespace NormeZo.Commons.Droid.Components.ZaltevanListView.Utils
{
    public class ZaltevanListViewHeaderFooterContainer : ViewGroup
    {
        private IVisualElementRenderer _childRenderer;

        public ZaltevanListViewHeaderFooterContainer(Context context) 
            : base(context)
        {
        }

        public IVisualElementRenderer ChildRenderer
        {
            set
            {
                if (_childRenderer != null)
                {
                    RemoveView(_childRenderer.ViewGroup); // release existing renderer from view
                }

                _childRenderer = value;

                if (_childRenderer != null)
                {
                    AddView(_childRenderer.ViewGroup);
                }
            }
        }

        /// <summary>
        /// With no child there is nothing to place.
        /// </summary>
        protected override void OnLayout(bool changed, int l, int t, int r, int b)
        {
            if (_childRenderer == null)
            {
                return;
            }

            _childRenderer.UpdateLayout();
            _childRenderer.Tracker.UpdateLayout();
        }

        /// <summary>
        /// The width comes from the parent's spec and is converted to device-independent units for
        /// Forms. The height is left unbounded so the element reports its natural height. Example:
        /// a 1080 px width spec at density 3 gives width 360, and a 40-unit height request becomes
        /// 120 px. With no child the container measures 0 by 0.
        /// </summary>
        protected override void OnMeasure(int widthMeasureSpec, int heightMeasureSpec)
        {
            if (_childRenderer == null)
            {
                SetMeasuredDimension(0, 0);
                return;
            }

            var width = System.Convert.ToInt32(Context.FromPixels(MeasureSpecFactory.GetSize(widthMeasureSpec)));
            var sizeRequest = _childRenderer.Element.Measure(width, double.PositiveInfinity, MeasureFlags.IncludeMargins);
            Xamarin.Forms.Layout.LayoutChildIntoBoundingRegion(_childRenderer.Element, new Rectangle(0, 0, width, sizeRequest.Request.Height));

            var widthSpec = MeasureSpecFactory.MakeMeasureSpec(System.Convert.ToInt32(Context.ToPixels(width)), MeasureSpecMode.Exactly);
            var heightSpec = MeasureSpecFactory.MakeMeasureSpec(System.Convert.ToInt32(Context.ToPixels(sizeRequest.Request.Height)), MeasureSpecMode.Exactly);

            _childRenderer.ViewGroup.Measure(widthMeasureSpec, heightMeasureSpec);
            SetMeasuredDimension(widthSpec, heightSpec);
        }
    }
}
