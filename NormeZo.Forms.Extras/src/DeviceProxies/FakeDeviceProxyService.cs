/*
 * Test double for IDeviceProxyService that runs every delegate at once on the calling thread and
 * records how it was called. Idiom, RuntimePlatform, OS and NamedSize are settable values that are
 * returned as they are. Each invoke method sets its Called flag and appends the delegate to its
 * Args list. StartTimer logs the interval, and OpenUri logs the address instead of opening it.
 * Nothing is ever reset, so flags and lists accumulate until a new instance is made.
 */
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using Xamarin.Forms;

namespace NormeZo.Forms.Extras.DeviceProxies
{
    public class FakeDeviceProxyService : IDeviceProxyService
    {
        public TargetIdiom Idiom { get; set; } = TargetIdiom.Phone;

        public string RuntimePlatform { get; set; } = Device.iOS;

        public List<TimeSpan> Intervals { get; } = new List<TimeSpan>();

        public double NamedSize { get; set; }

        /// <summary>
        /// The delegates themselves are stored, so a test can check by reference which action was
        /// passed.
        /// </summary>
        public List<object> BeginInvokeOnMainThreadArgs { get; private set; } = new List<object>();

        public bool BeginInvokeOnMainThreadCalled { get; private set; }

        public List<object> BeginInvokeOnMainThreadAsyncArgs { get; private set; } = new List<object>();

        public bool BeginInvokeOnMainThreadAsyncCalled { get; private set; }

        public bool EnsureInvokeOnMainThreadCalled { get; private set; }

        public bool EnsureInvokeOnMainThreadAsyncCalled { get; private set; }

        public List<object> EnsureInvokeOnMainThreadArgs { get; private set; } = new List<object>();

        public List<object> EnsureInvokeOnMainThreadAsyncArgs { get; private set; } = new List<object>();

        public void BeginInvokeOnMainThread(Action action)
        {
            BeginInvokeOnMainThreadCalled = true;
            BeginInvokeOnMainThreadArgs.Add(action);
            action();
        }

        public void BeginInvokeOnMainThread(Func<Task> action)
        {
            BeginInvokeOnMainThreadCalled = true;
            BeginInvokeOnMainThreadArgs.Add(action);
            // The returned task is not awaited. An async action runs until its first incomplete
            // await before this method returns.
            action();
        }

        public Task BeginInvokeOnMainThreadAsync(Action action)
        {
            BeginInvokeOnMainThreadAsyncCalled = true;
            BeginInvokeOnMainThreadAsyncArgs.Add(action);
            action();

            // The action has already run, so a completed task is returned. An exception from the
            // action is thrown directly rather than carried in a faulted task.
            return Task.FromResult(true);
        }

        public Task BeginInvokeOnMainThreadAsync(Func<Task> action)
        {
            BeginInvokeOnMainThreadAsyncCalled = true;
            BeginInvokeOnMainThreadAsyncArgs.Add(action);
            // The caller gets the action's own task, so awaiting it waits for the action to
            // finish.
            return action();
        }

        public double GetNamedSize(NamedSize size, Element targetElement)
        {
            return NamedSize;
        }

        public double GetNamedSize(NamedSize size, Type targetElementType)
        {
            return NamedSize;
        }

        public void StartTimer(TimeSpan interval, Func<bool> callback)
        {
            Intervals.Add(interval);
            // The callback runs once, immediately, and its return value, which would normally ask
            // for another tick, is ignored.
            callback();
        }

        public void EnsureInvokeOnMainThread(Action action)
        {
            EnsureInvokeOnMainThreadCalled = true;
            EnsureInvokeOnMainThreadArgs.Add(action);
            action();
        }

        public void EnsureInvokeOnMainThread(Func<Task> action)
        {
            EnsureInvokeOnMainThreadCalled = true;
            EnsureInvokeOnMainThreadArgs.Add(action);
            action();
        }

        public Task EnsureInvokeOnMainThreadAsync(Action action)
        {
            EnsureInvokeOnMainThreadAsyncCalled = true;
            EnsureInvokeOnMainThreadAsyncArgs.Add(action);
            action();

            return Task.FromResult(true);
        }

        public Task EnsureInvokeOnMainThreadAsync(Func<Task> action)
        {
            EnsureInvokeOnMainThreadAsyncCalled = true;
            EnsureInvokeOnMainThreadAsyncArgs.Add(action);
            return action();
        }

        public TargetPlatform OS { get; set; } = TargetPlatform.iOS;

        public List<Uri> OpenedUris { get; } = new List<Uri>();

        /// <summary>
        /// The Android action runs only when RuntimePlatform equals Device.Android; any other
        /// platform runs the iOS action. A missing action is skipped.
        /// </summary>
        public void OnPlatform(Action iOS = null, Action Android = null)
        {
            (RuntimePlatform == Device.Android ? Android : iOS)?.Invoke();
        }

        public void OpenUri(Uri uri)
        {
            OpenedUris.Add(uri);
        }
    }
}
