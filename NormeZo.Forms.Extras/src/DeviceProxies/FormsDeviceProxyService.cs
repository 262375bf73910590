/*
 * Production IDeviceProxyService that passes calls to Xamarin.Forms' Device and adds awaitable,
 * thread-aware dispatch to the main thread. The main thread is identified by a managed thread id
 * captured at construction or given through Init, and IsOnMainThread compares the current thread
 * with it. The Ensure methods run the action inline when already on that thread and otherwise fall
 * back to the Begin methods. The Async Begin methods bridge Device.BeginInvokeOnMainThread to a
 * Task through a TaskCompletionSource. Most members are virtual and can be overridden.
 */
using System;
using System.Threading.Tasks;
using Xamarin.Forms;

namespace NormeZo.Forms.Extras.DeviceProxies
{
    public class FormsDeviceProxyService : IDeviceProxyService
    {
        /// <summary>
        /// Shared completed task, returned when an Ensure call ran its action inline.
        /// </summary>
        private static readonly Task CompletedTask = Task.FromResult(0);

        public FormsDeviceProxyService()
        {
            MainThreadId = Environment.CurrentManagedThreadId;
        }
        /// <summary>
        /// Replaces the thread id taken in the constructor. This is needed when the instance was
        /// built off the UI thread, because every Ensure call depends on this id.
        /// </summary>
        public void Init(int threadId)
        {
            MainThreadId = threadId;
        }

        public TargetIdiom Idiom
        {
            get
            {
                return Device.Idiom;
            }
        }

        public string RuntimePlatform
        {
            get
            {
                return Device.RuntimePlatform;
            }
        }

        public int MainThreadId { get; private set; }

        public virtual void BeginInvokeOnMainThread(Action action)
        {
            Device.BeginInvokeOnMainThread(action);
        }

        public virtual void BeginInvokeOnMainThread(Func<Task> action)
        {
            // The action's task is started but not awaited, so its result and any exception don't
            // reach the caller.
            Device.BeginInvokeOnMainThread(() => { action(); });
        }

        /// <summary>
        /// The task completes after the action runs on the main thread. If the action throws, the
        /// task faults with that exception.
        /// </summary>
        public virtual Task BeginInvokeOnMainThreadAsync(Action action)
        {
            var tcs = new TaskCompletionSource<object>();

            Device.BeginInvokeOnMainThread(() =>
            {
                try
                {
                    action();
                    tcs.TrySetResult(null);
                }
                catch (Exception exc)
                {
                    tcs.TrySetException(exc);
                }
            });

            return tcs.Task;
        }

        public virtual Task BeginInvokeOnMainThreadAsync(Func<Task> action)
        {
            var tcs = new TaskCompletionSource<object>();

            // The async lambda awaits the action's task, so the returned task completes only when
            // that task does. A TaskCanceledException becomes a canceled task, and any other
            // exception becomes a faulted one.
            Device.BeginInvokeOnMainThread(async () =>
            {
                try
                {
                    await action();
                    tcs.TrySetResult(null);
                }
                catch (TaskCanceledException)
                {
                    tcs.TrySetCanceled();
                }
                catch (Exception exc)
                {
                    tcs.TrySetException(exc);
                }
            });

            return tcs.Task;
        }

        public virtual void EnsureInvokeOnMainThread(Action action)
        {
            // When already on the main thread the action runs synchronously, so its exceptions
            // reach this caller directly.
            if (IsOnMainThread)
            {
                action();
            }
            else
            {
                BeginInvokeOnMainThread(action);
            }
        }

        public virtual void EnsureInvokeOnMainThread(Func<Task> action)
        {
            if (IsOnMainThread)
            {
                action();
            }
            else
            {
                BeginInvokeOnMainThread(action);
            }
        }

        public virtual Task EnsureInvokeOnMainThreadAsync(Action action)
        {
            if (IsOnMainThread)
            {
                // Running inline means an exception is thrown here rather than carried by the
                // returned task.
                action();

                return CompletedTask;
            }

            return BeginInvokeOnMainThreadAsync(action);
        }

        public virtual Task EnsureInvokeOnMainThreadAsync(Func<Task> action)
        {
            if (IsOnMainThread)
            {
                return action();
            }

            return BeginInvokeOnMainThreadAsync(action);
        }

        public TargetPlatform OS
        {
            get
            {
                return Device.OS;
            }
        }

        public virtual void OnPlatform(Action iOS = null, Action Android = null)
        {
            Device.OnPlatform(iOS, Android);
        }

        public virtual void OpenUri(Uri uri)
        {
            Device.OpenUri(uri);
        }

        public virtual double GetNamedSize(NamedSize size, Type targetElementType)
        {
            return Device.GetNamedSize(size, targetElementType);
        }

        public virtual double GetNamedSize(NamedSize size, Element targetElement)
        {
            return Device.GetNamedSize(size, targetElement);
        }

        public virtual void StartTimer(TimeSpan interval, Func<bool> callback)
        {
            Device.StartTimer(interval, callback);
        }

        public bool IsOnMainThread
        {
            // Only an exact match with the recorded id counts. A wrong id makes Ensure calls
            // dispatch needlessly, or run inline on the wrong thread.
            get { return Environment.CurrentManagedThreadId == MainThreadId; }
        }
    }
}
