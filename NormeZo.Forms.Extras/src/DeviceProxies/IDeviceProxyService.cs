/*
 * Puts device-level queries and actions behind one interface: idiom and platform, main-thread
 * dispatch in Begin and Ensure forms (each for plain actions and Task-returning work, and each
 * with or without an awaitable Task), named font sizes, a timer and opening a URI.
 */
using System;
using System.Threading.Tasks;
using Xamarin.Forms;

namespace NormeZo.Forms.Extras.DeviceProxies
{
    public interface IDeviceProxyService
    {
        TargetIdiom Idiom { get; }

        string RuntimePlatform { get; }

        void BeginInvokeOnMainThread(Action action);

        void BeginInvokeOnMainThread(Func<Task> action);

        Task BeginInvokeOnMainThreadAsync(Action action);

        Task BeginInvokeOnMainThreadAsync(Func<Task> action);

        double GetNamedSize(NamedSize size, Type targetElementType);

        double GetNamedSize(NamedSize size, Element targetElement);

        void StartTimer(TimeSpan interval, Func<bool> callback);

        void EnsureInvokeOnMainThread(Action action);

        void EnsureInvokeOnMainThread(Func<Task> action);

        Task EnsureInvokeOnMainThreadAsync(Action action);

        Task EnsureInvokeOnMainThreadAsync(Func<Task> action);

        /// <summary>
        /// Gives the platform as a TargetPlatform value, alongside the string RuntimePlatform.
        /// </summary>
        TargetPlatform OS { get; }

        /// <summary>
        /// Runs the action of the current platform, if one is given.
        /// </summary>
        void OnPlatform(Action iOS = null, Action Android = null);

        void OpenUri(Uri uri);
    }
}
