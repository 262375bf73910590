/*
 * Gives static access to the SnackbarOffsetService taken from the dependency resolver and cast to
 * the concrete class. It registers footers, builds a scroll handler that raises the snackbar as a
 * footer scrolls into view, and applies delayed offsets on the main thread.
 */
using System;
using System.Threading.Tasks;
using NormeZo.CrossDevice;
using NormeZo.DI;
using Xamarin.Forms;

namespace prinevio.Sources.Services.Snackbars
{
    public static class SnackbarOffsetHelper
    {
        /// <summary>
        /// Reading .Value at once resolves the service when the class is first used, so the
        /// resolver must already return a SnackbarOffsetService.
        /// </summary>
        static readonly SnackbarOffsetService SnackbarOffsetService = new Lazy<SnackbarOffsetService>(() => (SnackbarOffsetService)DependencyResolver.Current.Resolve<ISnackbarOffsetService>()).Value;
        static double DefaultOffset => SnackbarOffsetService.DefaultOffset;

        public static void RegisterFooter(VisualElement footer)
        {
            SnackbarOffsetService.Register(footer);
        }

        public static EventHandler<ScrolledEventArgs> GetOffsetScrollEventHandlerForFooter(VisualElement footer)
        {
            return (sender, args) =>
            {
                if (sender is ScrollView scrollView)
                {
                    // Take content 1500 high in a view 1000 high, which leaves 500 of scroll. With
                    // an 80-high footer, ScrollY 480 leaves 20 to scroll and gives an offset of
                    // 60. At ScrollY 0 the result is -420, so DefaultOffset is used instead.
                    double contentHeight = scrollView.ContentSize.Height - scrollView.Height;
                    double currentOffset = footer.Height - (contentHeight - args.ScrollY);

                    SetOffset(currentOffset >= DefaultOffset ? currentOffset : DefaultOffset);
                }
            };
        }

        static void SetOffset(double offset)
        {
            SnackbarOffsetService.SetOffset(offset);
        }

        public static void SetOffset(VisualElement visualElement, int delay)
        {
            // delay is in milliseconds and is passed straight to Task.Delay.
            MainThread.Invoke(async () =>
            {
                await Task.Delay(delay);
                SnackbarOffsetService.SetOffset(visualElement);
            });
        }

        public static void SetOffset(double offset, int delay)
        {
            MainThread.Invoke(async () =>
            {
                await Task.Delay(delay);
                SnackbarOffsetService.SetOffset(offset);
            });
        }
    }
}
