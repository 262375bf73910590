using System;
using Android.Runtime;
using Android.Views;
using Java.Lang;
using Android.Text.Method;
using Android.Widget;
using Android.Text;
using Android.Text.Style;
using Android.Text.Util;

namespace NormeZo.UIComponents.Droid.Views.Labels.Internals
{
    /// <summary>
    /// To allow dealing with hyperlinks while allowing the text to propagate touches to the parent.
    /// Implementation of a movement method that looks at taps on hyperlinks and makes appropriate changes.
    /// </summary>
    class CustomMovementMethod : ArrowKeyMovementMethod
    {
        /// <summary>
        /// Singleton instance of the motion method
        /// </summary>
        private static IMovementMethod _instance;
        /// <summary>
        /// Created on first use and shared by every label that uses it.
        /// </summary>
        internal static IMovementMethod Instance
        {
            get
            {
                return _instance ?? (_instance = new CustomMovementMethod());
            }
        }

        /// <summary>
        /// Interprets MotionEvent and allow for spacing and linkification of the TextView in Xamarin.Forms.Label.
        /// </summary>
        /// <param name="widget">The TextView that is being rendered by the Renderer for the Label.</param>
        /// <param name="buffer">Text.</param>
        /// <param name="e">Details about the touch event such as coordinates.</param>
        public override bool OnTouchEvent(TextView widget, ISpannable buffer, MotionEvent e)
        {
            // Other actions, such as Move, go straight to the default arrow-key handling.
            if (e.Action == MotionEventActions.Up || e.Action == MotionEventActions.Down)
            {
                int x = (int)e.GetX();
                int y = (int)e.GetY();

                // Turns view coordinates into text-layout coordinates: padding is removed and
                // scrolling is added.
                x -= widget.TotalPaddingLeft;
                y -= widget.TotalPaddingTop;

                x += widget.ScrollX;
                y += widget.ScrollY;

                Layout layout = widget.Layout;
                int line = layout.GetLineForVertical(y);
                int off = layout.GetOffsetForHorizontal(line, x);

                // A zero-length range returns every clickable span that covers the touched
                // character.
                Java.Lang.Object[] link = buffer.GetSpans(off, off, Java.Lang.Class.FromType(typeof(ClickableSpan)));

                if (link.Length != 0)
                {
                    // Down selects the link's range, and Up triggers it. Returning true keeps the
                    // base method from handling either event.
                    if (e.Action == MotionEventActions.Up)
                    {
                        // When spans overlap, only the first one is used.
                        if (link[0] is ClickableSpan)
                        {
                            (link[0] as ClickableSpan).OnClick(widget);
                        }
                    }
                    else if (e.Action == MotionEventActions.Down)
                    {
                        Selection.SetSelection(buffer, buffer.GetSpanStart(link[0]), buffer.GetSpanEnd(link[0]));
                    }

                    return true;
                }
            }

            // Touches that miss every link get the default handling.
            return base.OnTouchEvent(widget, buffer, e);
        }
    }

    /// <summary>
    /// To allow dealing with hyperlinks while allowing the text to propagate touches to the parent.
    /// Creates a URL span that calls the renderer's RunHyperlinkAction when the click event occurs, which in turn invokes the Xamarin.Forms Hyperlink's action.
    /// </summary>
    class CustomURLSpan : URLSpan
    {
        /// <summary>
        /// Action of the hyperlink that need to be applied.
        /// </summary>
        private Func<string, bool> Action { get; set; }

        internal CustomURLSpan(string url, Func<string, bool> action) : base(url)
        {
            Action = action;
        }

        /// <summary>
        /// Call of the Action (return true for XF deal with it, return false for Xamarin.Android deal with it)
        /// </summary>
        /// <param name="widget">XF's widget</param>
        public override void OnClick(global::Android.Views.View widget)
        {
            // True means the action handled the link. False lets URLSpan open the URL itself.
            bool isToBeProcessed = Action.Invoke(URL);
            if (!isToBeProcessed)
            {
                base.OnClick(widget);
            }
        }
    }
}
