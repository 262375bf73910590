/*
 * Wraps the fingerprint plugin as a local authentication service that shows the system scan dialog
 * and converts its result. On Android, lifecycle handlers alternate between sleep and resume
 * subscriptions: a pending completion source is opened when the app sleeps and completed when it
 * resumes, so Authenticate waits for the app to return before scanning. Authenticate calls made
 * while a scan is running share that scan's task instead of starting another. The scan runs on the
 * main thread.
 */
using System.Threading.Tasks;
using Plugin.Fingerprint.Abstractions;
using NormeZo.CrossDevice;
using NormeZo.Forms.Extras.DeviceProxies;
using prinevio.Sources.Res;
using NormeZo.Application.LifeCycle;
using System;

namespace prinevio.Sources.Services.Auth.Fingerprint
{
    public class FingerprintAuthService : IFingerprintAuthService
    {
        //Injected
        private readonly IFingerprint _fingerprint;
        private readonly IBareApplicationLifeCycle _applicationLifeCycle;

        /// <summary>
        /// The scan in progress, reused by every Authenticate call made before it completes.
        /// </summary>
        private Task<ILocalAuthenticationResult> _currentTask;

        /// <summary>
        /// Null until the app first sleeps; from then on it is pending while the app sleeps and
        /// completed after each resume.
        /// </summary>
        private TaskCompletionSource<object> _taskCompletionAppResume;


        public FingerprintAuthService(IFingerprint fingerprint, IBareApplicationLifeCycle applicationLifeCycle)
        {
            _fingerprint = fingerprint;
            _applicationLifeCycle = applicationLifeCycle;

            if(DeviceProxy.RuntimePlatform == "Android")// sur ANDROID le scan lors de mise en pause par le systeme, on met en attente une couche de blocage.
            {
                _applicationLifeCycle.OnAppStart += HandleOnAppStart;
            }
        }

        private void HandleOnAppStart(EventArgs evt)
        {
            // Runs only once: it unsubscribes itself and starts the sleep/resume cycle that the
            // next two handlers keep alternating.
            _applicationLifeCycle.OnAppStart -= HandleOnAppStart;
            _applicationLifeCycle.OnAppSleep += HandleOnAppSleep;

            _taskCompletionAppResume = null;
        }

        private void HandleOnAppSleep(long activeTime)
        {
            // Switches to waiting for resume, so the sleep and resume handlers never both stay
            // subscribed.
            _applicationLifeCycle.OnAppResume += HandleOnAppResume;
            _applicationLifeCycle.OnAppSleep -= HandleOnAppSleep;

            _taskCompletionAppResume = new TaskCompletionSource<object>();
        }

        private void HandleOnAppResume(long sleepTime, EventArgs evt)
        {
            _applicationLifeCycle.OnAppResume -= HandleOnAppResume;
            _applicationLifeCycle.OnAppSleep += HandleOnAppSleep;

            // Releases any Authenticate call that is waiting for the app to return. TrySetResult
            // does nothing if the source is already completed.
            _taskCompletionAppResume.TrySetResult(null);
        }

        public async Task<ILocalAuthenticationResult> Authenticate()
        {
            if (_taskCompletionAppResume != null && !_taskCompletionAppResume.Task.IsCompleted && !_taskCompletionAppResume.Task.IsFaulted && !_taskCompletionAppResume.Task.IsCanceled) // sur ANDROID le scan lors de mise en pause par le systeme, on met en attente uen couche de blocage.
            {
                await _taskCompletionAppResume.Task;
                _taskCompletionAppResume = null;
            }

            // A new scan starts only when none is running. For example, two quick calls both await
            // the same task and get the same result object.
            if (_currentTask == null || _currentTask.IsCompleted)
            {
                _currentTask = InternalAuthenticate();
            }

            var result = await _currentTask;

            return result;
        }

        private async Task<ILocalAuthenticationResult> InternalAuthenticate()
        {
            ILocalAuthenticationResult result = null;
            // The plugin call runs inside the main-thread invocation, and its converted result
            // leaves the lambda through the captured local.
            await MainThread.InvokeAsync(async () =>
            {
                // Alternative authentication is turned off in the plugin request, and the popup
                // texts come from the app resources.
                var localAuthResult = await _fingerprint.AuthenticateAsync(
                                            new AuthenticationRequestConfiguration (AppResources.FingerprintPopupTitle, AppResources.FingerprintPopupMessage)
                                            {
                                                AllowAlternativeAuthentication = false,
                                                CancelTitle = AppResources.FingerprintPopupButton,
                                                FallbackTitle = ""
                                            }
                                        );

                result = localAuthResult.ToLocalAuthenticationResult();
            });

            return result;

        }

        public Task<bool> IsAvailable()
        {
            return _fingerprint.IsAvailableAsync();
        }
    }
}
