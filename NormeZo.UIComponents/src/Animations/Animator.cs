using System;
using System.Threading.Tasks;
using Xamarin.Forms;
using NormeZo.CrossDevice;

namespace NormeZo.UIComponents.Animations
{
    /// <summary>
    /// Animator class to play animation on a visual element.
    /// </summary>
    public class Animator : IAnimator
    {
        /// <summary>
        /// TargetView is the fallback when Animate is called with a null view. It may be null only
        /// if every call passes a view.
        /// </summary>
        private readonly VisualElement TargetView;
        private readonly Func<Animation> AnimationProvider;
        private readonly Action Finished;
        private readonly string Name;
        private readonly uint Length;
        private readonly uint Rate;

        /// <summary>
        /// A new instance is made on every Animate call; the previous one is cancelled first.
        /// </summary>
        private TaskCompletionSource<object> _tcs;

        /// <summary>
        /// Initializes a new instance of the <see cref="Animator"/> class.
        /// </summary>
        /// <param name="animationProvider">Provider function which returns the current animation.
        ///     This lets the provider return a different animation each call.</param>
        /// <param name="finished">The method that will be executed once the animation has finished.</param>
        /// <param name="name">Name of the animation.</param>
        /// <param name="length">Length of the animation in ms.</param>
        /// <param name="rate">Rate of the animation in ms..</param>
        public Animator(
            Func<Animation> animationProvider,
            Action finished,
            string name,
            uint length = AnimationConstants.DefaultLength,
            uint rate = AnimationConstants.DefaultRate)
                : this(null, animationProvider, finished, name, length, rate)
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="Animator"/> class.
        /// </summary>
        /// <param name="targetView">Target View on which animations has to be played.
        /// if no view is passed to the Animate method, then this view will be used.</param>
        /// <param name="animationProvider">Provider function which returns the current animation.
        ///     This lets the provider return a different animation each call.</param>
        /// <param name="finished">The method that will be executed once the animation has finished.</param>
        /// <param name="name">Name of the animation.</param>
        /// <param name="length">Length of the animation in ms.</param>
        /// <param name="rate">Rate of the animation in ms..</param>
        public Animator(
            VisualElement targetView,
            Func<Animation> animationProvider,
            Action finished,
            string name,
            uint length = AnimationConstants.DefaultLength,
            uint rate = AnimationConstants.DefaultRate)
        {
            if (animationProvider == null)
            {
                throw new ArgumentNullException(nameof(animationProvider));
            }

            if (finished == null)
            {
                throw new ArgumentNullException(nameof(finished));
            }

            TargetView = targetView;
            AnimationProvider = animationProvider;
            Finished = finished;
            Name = name;
            Rate = rate;
            Length = length;
        }

        /// <summary>
        /// Gets or sets the start delegate of the animation.
        /// </summary>
        public Action<VisualElement> OnStartDelegate { get; set; }

        /// <summary>
        /// Gets or sets the completed delegate of the animation.
        /// </summary>
        public Action<VisualElement> OnCompleteDelegate { get; set; }

        /// <summary>
        /// Gets if the animator has started or not.
        /// </summary>
        public bool IsStarted { get; private set; }

        /// <summary>
        /// Gets if the animation is already cancelled or not.
        /// </summary>
        public bool IsCanceled
        {
            // Reports only the latest run. It becomes false again once a new Animate call replaces
            // _tcs.
            get { return _tcs != null && _tcs.Task.IsCanceled; }
        }

        /// <summary>
        /// When awaited from a Task or Async Method, The Task will resolve when the Animation has completed.
        /// </summary>
        /// <param name="view">Target view on which animations to be played.</param>
        /// <returns>Task on which we can wait for animation to completed</returns>
        public Task Animate(VisualElement view)
        {
            if (view == null && TargetView == null)
            {
                throw new ArgumentNullException(nameof(view));
            }

            if (view == null)
            {
                view = TargetView;
            }

            IsStarted = true;

            if (OnStartDelegate != null)
            {
                OnStartDelegate(view);
            }

            // Cancels an earlier unfinished run before starting a new one. Anyone awaiting that
            // earlier task sees it cancelled rather than left pending.
            Cancel();

            var tcs = new TaskCompletionSource<object>();
            _tcs = tcs;

            // With animations disabled on the device, the end state is applied directly through
            // Finished, and the task completes at once.
            if (CrossDeviceService.DeviceInfo.GetHasAnimationEnabled())
            {
                // The provider is called for every run, so each animation can use start values
                // read at that moment.
                var animation = AnimationProvider();
                // Finished is not called on this path; the animation's own last tick is what
                // leaves the view in its end state.
                animation.Commit(view, Name, Rate, Length, null, (f, a) =>
                {
                    // TrySetResult does nothing if this run was already cancelled by a newer
                    // Animate call, but OnCompleteDelegate still runs.
                    tcs.TrySetResult(null);
                    if (OnCompleteDelegate != null)
                    {
                        OnCompleteDelegate(view);
                    }
                });
            }
            else
            {
                Finished();
                _tcs.TrySetResult(null);
                if (OnCompleteDelegate != null)
                {
                    OnCompleteDelegate(view);
                }
            }
            return _tcs.Task;
        }

        /// <summary>
        /// Cancels the task of the current animation.
        /// This method will not invoke the animation's completed delegate if set through <see cref="OnCompleteDelegate"/>
        /// </summary>
        public void Cancel()
        {
            if (_tcs != null)
            {
                _tcs.TrySetCanceled();
            }
        }
    }
}
