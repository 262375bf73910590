/*
 * Progress bar that survives a failing state restore. If the base ProgressBar throws while reading
 * saved state, the error is logged and the view restores from its own current state instead, so
 * the exception does not propagate.
 */
using System;
using Android.Content;
using Android.Views;
using Android.Widget;
using NormeZo.LoggerFacade;

namespace NormeZo.Dialogs.Components
{
    public class ZaltevanProgressBar : Android.Widget.ProgressBar
    {
        private static readonly ILogger Logger = Log.ForContext<ZaltevanProgressBar>();

        public ZaltevanProgressBar(Android.Content.Context context) : base(context)
        {
        }

        public ZaltevanProgressBar(Android.Content.Context context, Android.Util.IAttributeSet attrs) : base(context, attrs)
        {
        }

        public ZaltevanProgressBar(Android.Content.Context context, Android.Util.IAttributeSet attrs, int defStyleAttr) : base(context, attrs, defStyleAttr)
        {
        }

        public ZaltevanProgressBar(Android.Content.Context context, Android.Util.IAttributeSet attrs, int defStyleAttr, int defStyleRes) : base(context, attrs, defStyleAttr, defStyleRes)
        {
        }

        /// <summary>
        /// Used by the Xamarin.Android runtime when it wraps an existing Java object.
        /// </summary>
        protected ZaltevanProgressBar(IntPtr javaReference, Android.Runtime.JniHandleOwnership transfer) : base(javaReference, transfer)
        {
        }

        public override void OnRestoreInstanceState(Android.OS.IParcelable state)
        {
            try
            {
                base.OnRestoreInstanceState(state);
            }
            catch
            {
                Logger.Error("Can't restore instance state on progress-bar");
                // Restoring a state just saved from this same view leaves the bar as it is now,
                // instead of applying the saved values that failed.
                base.OnRestoreInstanceState(OnSaveInstanceState());
            }
        }
    }
}
