/*
 * Static entry point for device services that forwards every call to Current. Code can reach
 * main-thread dispatch, timers, named font sizes, idiom and platform without calling
 * Xamarin.Forms' Device directly. Assigning another IDeviceProxyService to Current, such as
 * FakeDeviceProxyService, redirects all later calls. Nothing is buffered or cached here.
 */
using System;
using System.Threading.Tasks;
using Xamarin.Forms;

namespace NormeZo.Forms.Extras.DeviceProxies
{
    public static class DeviceProxy
    {
        /// <summary>
        /// The default FormsDeviceProxyService is created during this class's static
        /// initialization, and its constructor records the current thread as the main thread. The
        /// first use of DeviceProxy therefore has to happen on the UI thread, or Init must be
        /// called on that instance with the right thread id.
        /// </summary>
        public static IDeviceProxyService Current { get; set; } = new FormsDeviceProxyService();

        public static TargetIdiom Idiom
        {
            get
            {
                return Current.Idiom;
            }
        }

        public static string RuntimePlatform
        {
            get
            {
                return Current.RuntimePlatform;
            }
        }

        public static void BeginInvokeOnMainThread(Action action)
        {
            Current.BeginInvokeOnMainThread(action);
        }

        public static void BeginInvokeOnMainThread(Func<Task> action)
        {
            Current.BeginInvokeOnMainThread(action);
        }

        public static Task BeginInvokeOnMainThreadAsync(Action action)
        {
            return Current.BeginInvokeOnMainThreadAsync(action);
        }

        public static Task BeginInvokeOnMainThreadAsync(Func<Task> action)
        {
            return Current.BeginInvokeOnMainThreadAsync(action);
        }

        public static double GetNamedSize(NamedSize size, Type targetElementType)
        {
            return Current.GetNamedSize(size, targetElementType);
        }

        public static double GetNamedSize(NamedSize size, Element targetElement)
        {
            return Current.GetNamedSize(size, targetElement);
        }

        public static void StartTimer(TimeSpan interval, Func<bool> callback)
        {
            Current.StartTimer(interval, callback);
        }

        public static void EnsureInvokeOnMainThread(Action action)
        {
            Current.EnsureInvokeOnMainThread(action);
        }

        public static void EnsureInvokeOnMainThread(Func<Task> action)
        {
            Current.EnsureInvokeOnMainThread(action);
        }

        public static Task EnsureInvokeOnMainThreadAsync(Action action)
        {
            return Current.EnsureInvokeOnMainThreadAsync(action);
        }

        public static Task EnsureInvokeOnMainThreadAsync(Func<Task> action)
        {
            return Current.EnsureInvokeOnMainThreadAsync(action);
        }
    }
}
