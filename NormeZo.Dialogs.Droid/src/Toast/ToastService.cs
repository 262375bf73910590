/*
 * Shows a custom toast at the bottom centre of the current activity: white text inside a
 * rounded-corner panel, wrapped in a transparent padded container. The requested display time only
 * picks between Android's short and long toast lengths.
 */
using Android.App;
using Android.Content;
using Android.Graphics;
using Android.OS;
using Android.Views;
using Android.Widget;
using NormeZo.Dialogs;
using NormeZo.Dialogs.Toast;
using NormeZo.LoggerFacade;
using AndroidX.Core.Content.Resources;

namespace NormeZo.Dialogs.Toast
{
    public class ToastService : IToastService
    {
        private readonly ILogger Logger = Log.ForContext<ToastService>();

        /// <summary>
        /// Threshold in the same units as displayTime; values below it map to ToastLength.Short.
        /// </summary>
        private static readonly float TOAST_LIMIT_DURATION = 2.75f;
        private static readonly int TOAST_PADDING = 20;
        private static readonly Color TOAST_TEXT_COLOR = Color.White;

        public ToastService()
        {
        }

        public void Show(string message, int displayTime = 1)
        {
            var activity = Plugin.CurrentActivity.CrossCurrentActivity.Current.Activity;
            Logger.Info("ToastService->Show : message={0} displayTime={1}", message, displayTime);

            var toast = new Android.Widget.Toast(activity);
            toast.SetGravity(GravityFlags.Bottom | GravityFlags.CenterHorizontal, 0, 0);
            toast.View = CreateToastView(activity, message);
            toast.Duration = GetDuration(displayTime);
            toast.Show();
        }

        private View CreateToastView(Activity currentActivity, string message)
        {
            var toastMessageTxtView = new TextView(currentActivity) { Text = message, Gravity = GravityFlags.CenterHorizontal };
            toastMessageTxtView.SetTextColor(TOAST_TEXT_COLOR);

            // The background drawable comes from the library's RoundedCornerShape resource; the
            // null theme means no theme attributes are applied.
            var messageLL = new LinearLayout(currentActivity)
            {
                Background = ResourcesCompat.GetDrawable(currentActivity.Resources, Dialogs.Resource.Drawable.RoundedCornerShape, null),
            };

            messageLL.SetGravity(GravityFlags.Bottom | GravityFlags.CenterHorizontal);
            messageLL.AddView(toastMessageTxtView);

            var toastView = new LinearLayout(currentActivity);

                // Padding is in raw pixels, not density-independent units, so its visual size
                // varies with screen density.
                toastView.SetPadding(TOAST_PADDING,TOAST_PADDING,TOAST_PADDING,TOAST_PADDING);

            toastView.SetGravity(GravityFlags.Bottom | GravityFlags.CenterHorizontal);

            toastView.SetBackgroundColor(Color.Transparent);
            toastView.AddView(messageLL);

            return toastView;
        }

        private ToastLength GetDuration(int displayTime)
        {
            // The int is promoted to float: 1 or 2 gives Short (2 < 2.75), and 3 or more gives
            // Long; zero and negative values also give Short.
            return (displayTime < TOAST_LIMIT_DURATION) ? ToastLength.Short : ToastLength.Long;
        }
    }
}
