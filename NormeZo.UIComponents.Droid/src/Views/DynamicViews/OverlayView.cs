/*
 * A full-screen dimming layer that animates its background colour's alpha, together with
 * status-bar animators from StatusBarHandler. Show and Hide keep a count under a lock, so several
 * modal views can share one overlay. Only the first Show attaches it and fades in. Only the Hide
 * that brings the count to zero fades out, and the view is detached when that fade ends. Each fade
 * cancels the running one first, so a Hide during a fade-in starts from the current alpha.
 */
using System;

using Android.Animation;
using Android.Content;
using Android.Graphics;
using Android.Util;
using Android.Views;
using Android.Views.Animations;
using Android.Widget;

namespace NormeZo.UIComponents.Droid.Views.DynamicViews
{
    public class OverlayView : LinearLayout
    {
        private StatusBarHandler	_statusBarHandler;

        private ViewGroup			_rootView;
        private int					_displayCount;
        private AnimatorSet			_currentAnimatorSet;
        /// <summary>
        /// Its A component holds the live animated alpha; the OverlayColor setter replaces the
        /// whole colour, alpha included.
        /// </summary>
        private Color				_color = Color.Black;

        public Color OverlayColor
        {
            get
            {
                return _color;
            }
            set
            {
                _color = value;
            }
        }

        public float OverlayAlpha { get; set; } = 0.75f;
        public int FadeDuration { get; set; } = 300;

        public OverlayView(Context context)
            : base(context)
        {
            Initialize();
        } 

        public OverlayView(Context context, IAttributeSet attrs)
            : base(context, attrs)
        {
            Initialize();
        }

        public OverlayView(Context context, IAttributeSet attrs, int defStyle)
            : base(context, attrs, defStyle)
        {
            Initialize();
        }

        private void Initialize()
        {
            _statusBarHandler = new StatusBarHandler();

            // Starts fully transparent; dimming comes from the colour's alpha while the view's own
            // Alpha stays 1.
            _color.A = 0;
            SetBackgroundColor(_color);
            Alpha = 1;
        }

        public void Show(ViewGroup rootView)
        {
            lock (this)
            {
                _displayCount++;

                // Later calls only raise the count; at count 2, two Hide calls are needed before
                // the fade-out.
                if (_displayCount > 1)
                {
                    return;
                }

                SetOrUpdateRootView(rootView);

                // The target alpha is truncated to a byte: 0.75 * 255 = 191.25 becomes 191.
                Fade(0, (byte)(OverlayAlpha * 255), _statusBarHandler.GetDimAnimator(OverlayAlpha));
            }
        }

        public void Hide()
        {
            lock (this)
            {
                _displayCount--;

                // An unmatched Hide clamps the count to 0 and still runs the fade-out.
                if (_displayCount < 0)
                {
                    _displayCount = 0;
                }
                else if (_displayCount > 0)
                {
                    return;
                }

                Fade(_color.A, 0, _statusBarHandler.GetUnDimAnimator(), () => {

                    // The count is checked again at the end because a Show during the fade-out
                    // cancels it, and a cancelled AnimatorSet still notifies end listeners; the
                    // raised count keeps the overlay attached.
                    if (_displayCount <= 0 && _rootView != null)
                    {
                        _rootView.RemoveView(this);
                        _rootView = null;
                    }
                });
            }
        }

        private void SetOrUpdateRootView(ViewGroup rootView)
        {
            // Attaches only if not already in this root; if it is in another parent, it is removed
            // from the stored root first.
            if (_rootView != rootView && Parent != rootView)
            {
                if (Parent != null)
                {
                    _rootView.RemoveView(this);
                }

                _rootView = rootView;
                _rootView.AddView(this);
                RequestLayout();
            }
        }

        private void CancelAnimations()
        {
            if (_currentAnimatorSet != null && _currentAnimatorSet.IsRunning)
            {
                _currentAnimatorSet.Cancel();
            }

            _currentAnimatorSet = null;
        }

        /// <summary>
        /// Animates the alpha byte from start to end over FadeDuration milliseconds with an
        /// accelerate-decelerate curve. The status-bar animator plays alongside when one is given,
        /// and onAnimationEnd runs when the whole set ends.
        /// </summary>
        private void Fade(byte start, byte end, Animator sbAnimator, System.Action onAnimationEnd = null)
        {
            CancelAnimations();

            var animator = ValueAnimator.OfInt(start, end);
            animator.Update += (sender, e) =>
            {
                // AnimatedValue is a boxed int, so it is unboxed to int before narrowing to byte.
                _color.A = (byte)(int)e.Animation.AnimatedValue;
                SetBackgroundColor(_color);
                Invalidate();  
            };

            _currentAnimatorSet = new AnimatorSet();
            _currentAnimatorSet.SetDuration(FadeDuration);
            _currentAnimatorSet.SetInterpolator(new AccelerateDecelerateInterpolator());
            _currentAnimatorSet.AnimationEnd += (sender, e) =>
            {
                onAnimationEnd?.Invoke();
            };

            if (sbAnimator != null)
            {
                _currentAnimatorSet.PlayTogether(animator, sbAnimator);
            }
            else
            {
                _currentAnimatorSet.Play(animator);
            }

            _currentAnimatorSet.Start(); 
        }
    }
}
