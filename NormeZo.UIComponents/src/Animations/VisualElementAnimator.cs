/*
 * Runs Xamarin.Forms animations on one VisualElement, but only when the device service reports
 * animations enabled, and it checks this on every call. When they are enabled, each method
 * forwards to the matching Forms extension. When they are disabled, the end state, or for the
 * Animate overloads the finished callback, is queued on the main thread instead and nothing
 * animates. The Animate overloads share AnimateInternal for this choice. Each AnimateAsync wraps
 * one Animate overload and turns its finished callback into a task.
 */
using System;
using System.Threading.Tasks;
using NormeZo.CrossDevice;
using Xamarin.Forms;

namespace NormeZo.UIComponents.Animations
{
    public class VisualElementAnimator
    {
        /// <summary>
        /// Every method dereferences this, so the constructor's argument must be non-null.
        /// </summary>
        private readonly VisualElement _element;

        public VisualElementAnimator(VisualElement element)
        {
            _element = element;
        }

        /// <summary>
        /// Read from the device service on each access, so a change to the setting applies to the
        /// next call, not to animations already running.
        /// </summary>
        private bool HasAnimationEnabled => CrossDeviceService.DeviceInfo.GetHasAnimationEnabled();

        public Task<bool> FadeTo(double opacity, uint length = 250, Easing easing = null)
            => FormsAnimationUtilsInternal(
                async () => await _element.FadeTo(opacity, length, easing),
                () => _element.Opacity = opacity);

        public Task<bool> LayoutTo(Rectangle bounds, uint length = 250, Easing easing = null)
            => FormsAnimationUtilsInternal(
                async () => await _element.LayoutTo(bounds, length, easing),
                () => _element.Layout(bounds));

        /// <summary>
        /// The target is the current Rotation plus drotation, read once at call time: from 30 with
        /// drotation 15 it rotates to 45. This calls the Forms animation directly without
        /// consulting HasAnimationEnabled.
        /// </summary>
        public Task<bool> RelRotateTo(double drotation, uint length = 250, Easing easing = null)
            => _element.RotateTo(_element.Rotation + drotation, length, easing);

        /// <summary>
        /// The target is Scale plus dscale, for example 1 + 0.5 gives 1.5. Like RelRotateTo, it
        /// calls Forms directly whatever the device setting.
        /// </summary>
        public Task<bool> RelScaleTo(double dscale, uint length = 250, Easing easing = null)
            => _element.ScaleTo(_element.Scale + dscale, length, easing);

        public Task<bool> RotateTo(double rotation, uint length = 250, Easing easing = null)
            => FormsAnimationUtilsInternal(
                async () => await _element.RotateTo(rotation, length, easing),
                () => _element.Rotation = rotation);

        public Task<bool> RotateXTo(double rotation, uint length = 250, Easing easing = null)
            => FormsAnimationUtilsInternal(
                async () => await _element.RotateXTo(rotation, length, easing),
                () => _element.RotationX = rotation);

        public Task<bool> RotateYTo(double rotation, uint length = 250, Easing easing = null)
            => FormsAnimationUtilsInternal(
                async () => await _element.RotateYTo(rotation, length, easing),
                () => _element.RotationY = rotation);

        public Task<bool> ScaleTo(double scale, uint length = 250, Easing easing = null)
            => FormsAnimationUtilsInternal(
                async () => await _element.ScaleTo(scale, length, easing),
                () => _element.Scale = scale);

        /// <summary>
        /// On the disabled path both axes are assigned inside the same queued action.
        /// </summary>
        public Task<bool> TranslateTo(double x, double y, uint length = 250, Easing easing = null)
            => FormsAnimationUtilsInternal(
                async () => await _element.TranslateTo(x, y, length, easing),
                () =>
                {
                    _element.TranslationX = x;
                    _element.TranslationY = y;
                });

        /// <summary>
        /// When animations are enabled, the delegate runs at once on the calling thread and its
        /// Forms task is returned. Otherwise the end-state setter is queued with
        /// Device.BeginInvokeOnMainThread and an already-completed task holding true is returned,
        /// so awaiting it does not wait for the setter to run.
        /// </summary>
        private Task<bool> FormsAnimationUtilsInternal(Func<Task<bool>> actionWithAnimationEnabled, Action actionWithAnimationDisabled)
        {
            if (HasAnimationEnabled)
            {
                return actionWithAnimationEnabled();
            }

            Device.BeginInvokeOnMainThread(actionWithAnimationDisabled);

            return Task.FromResult(true);
        }

        /// <summary>
        /// With animations disabled, callback is never called. Only finished runs, queued on the
        /// main thread with 1 and cancelled false, and nothing happens when finished is null.
        /// </summary>
        public void Animate(string name, Action<double> callback, uint rate = 16, uint length = 250, Easing easing = null, Action<double, bool> finished = null, Func<bool> repeat = null)
            => AnimateInternal<double>(
                () => _element.Animate(name, callback, rate, length, easing, finished, repeat),
                finished,
                1,
                false);

        /// <summary>
        /// transform(1) is evaluated as an argument on every call, even when animations are
        /// enabled. On the disabled path it is the value finished receives: with x =&gt; x * 100,
        /// finished gets (100, false).
        /// </summary>
        public void Animate<T>(string name, Func<double, T> transform, Action<T> callback, uint rate = 16, uint length = 250, Easing easing = null, Action<T, bool> finished = null, Func<bool> repeat = null)
            => AnimateInternal<T>(
                () => _element.Animate(name, transform, callback, rate, length, easing, finished, repeat),
                finished,
                transform(1),
                false);

        public void Animate(string name, Action<double> callback, double start, double end, uint rate = 16, uint length = 250, Easing easing = null, Action<double, bool> finished = null, Func<bool> repeat = null)
            => AnimateInternal<double>(
                () => _element.Animate(name, callback, start, end, rate, length, easing, finished, repeat),
                finished,
                1,
                false);

        public void Animate(string name, Animation animation, uint rate = 16, uint length = 250, Easing easing = null, Action<double, bool> finished = null, Func<bool> repeat = null)
            => AnimateInternal<double>(
                () => _element.Animate(name, animation, rate, length, easing, finished, repeat),
                finished,
                1,
                false);

        /// <summary>
        /// The caller's finished runs first, then the task takes the cancelled flag. TrySetResult
        /// keeps any later finished call from throwing. When animations are disabled, the wrapper
        /// is queued as finished(1, false), so the task completes later on the main thread with
        /// false.
        /// </summary>
        public Task<bool> AnimateAsync(string name, Action<double> callback, uint rate = 16, uint length = 250, Easing easing = null, Action<double, bool> finished = null, Func<bool> repeat = null)
        {
            var tcs = new TaskCompletionSource<bool>();

            Animate(name, callback, rate, length, easing, (f, cancelled) =>
            {
                finished?.Invoke(f, cancelled);
                tcs.TrySetResult(cancelled);
            }
            , repeat);

            return tcs.Task;
        }

        /// <summary>
        /// This task completes with the T value passed to finished, not with the cancelled flag. On
        /// the disabled path that value is transform(1).
        /// </summary>
        public Task<T> AnimateAsync<T>(string name, Func<double, T> transform, Action<T> callback, uint rate = 16, uint length = 250, Easing easing = null, Action<T, bool> finished = null, Func<bool> repeat = null)
        {
            var tcs = new TaskCompletionSource<T>();

            Animate(name, transform, callback, rate, length, easing, (result, cancelled) =>
            {
                finished?.Invoke(result, cancelled);
                tcs.TrySetResult(result);
            }
            , repeat);

            return tcs.Task;
        }

        public Task<bool> AnimateAsync(string name, Action<double> callback, double start, double end, uint rate = 16, uint length = 250, Easing easing = null, Action<double, bool> finished = null, Func<bool> repeat = null)
        {
            var tcs = new TaskCompletionSource<bool>();

            Animate(name, callback, start, end, rate, length, easing, (f, cancelled) =>
            {
                finished?.Invoke(f, cancelled);
                tcs.TrySetResult(cancelled);
            }, repeat);

            return tcs.Task;
        }

        public Task<bool> AnimateAsync(string name, Animation animation, uint rate = 16, uint length = 250, Easing easing = null, Action<double, bool> finished = null, Func<bool> repeat = null)
        {
            var tcs = new TaskCompletionSource<bool>();

            Animate(name, animation, rate, length, easing, (f, cancelled) =>
            {
                finished?.Invoke(f, cancelled);
                tcs.TrySetResult(cancelled);
            }, repeat);

            return tcs.Task;
        }

        /// <summary>
        /// f and cancelled are used only when animations are disabled, and every caller passes
        /// cancelled as false.
        /// </summary>
        private void AnimateInternal<T>(Action actionWithAnimationEnabled, Action<T, bool> finished, T f, bool cancelled)
        {
            if (HasAnimationEnabled)
            {
                actionWithAnimationEnabled();
                return;
            }

            if (finished is null)
                return;

            // Queued with Device.BeginInvokeOnMainThread, so finished runs on the main thread
            // rather than inside this call.
            Device.BeginInvokeOnMainThread(() => finished(f, cancelled));
        }
    }
}
