/*
 * Makes a touchable content view act like a button with separate looks for normal, pressed and
 * disabled states, and fires commands on release. Each look is kept in this class's own bindable
 * properties. The colours actually shown live in the base class properties, several of which are
 * hidden here with new, and the state methods copy one set of values onto the base. Changes to the
 * base HitView flag drive the press cycle. A press paints the pressed look at once, and a release
 * restores the normal look only after MinimumClickDuration has passed since the press, through a
 * cancellable delayed call posted to the main thread. Toggling IsEnabled switches between the
 * disabled look and the normal look, and content opacity is saved before the first override and
 * restored afterwards.
 */
using System;
using System.Threading;
using System.Threading.Tasks;
using System.Windows.Input;
using Xamarin.Forms;

namespace NormeZo.UIComponents.Views.ContentViews
{
    /// <summary>
    /// Derives from TouchableContentView. The constructor takes over the base TouchUpCommand, so
    /// callers give their own release command to the hiding TouchUpCommand property below.
    /// </summary>
    public class ClickableContentView : TouchableContentView
    {
        /// <summary>
        /// Default for MinimumClickDuration. A tap shorter than this keeps the pressed look until
        /// 150 ms after touch down.
        /// </summary>
        private const int DEFAULT_MINIMUM_DURATION = 150;

        /// <summary>
        /// Content opacity from before a pressed or disabled opacity was applied, and null while no
        /// override is active. Only the first override stores it, so a press followed by disabling
        /// still restores the original value.
        /// </summary>
        private double? _savedContentOpacity;
        /// <summary>
        /// Created on each press. Cancelling it drops a delayed restore to the normal look that an
        /// earlier release scheduled.
        /// </summary>
        private CancellationTokenSource _pressedCts;
        /// <summary>
        /// UTC ticks (100 ns units) at the latest touch down, which SetIdleState uses to work out
        /// how long the press lasted.
        /// </summary>
        private long _pressedTime;

        /// <summary>
        /// Hides the base BackgroundColor. This property holds the normal colour, while
        /// base.BackgroundColor holds the colour on screen. The callback pushes a new value to the
        /// base only when no pressed or disabled colour is showing.
        /// </summary>
        public static readonly BindableProperty BackgroundColorProperty = BindableProperty.Create("BackgroundColor", typeof(Color), typeof(ClickableContentView), Color.Default, BindingMode.TwoWay, null, delegate (BindableObject bindable, object oldValue, object newValue)
        {
            ((ClickableContentView)bindable).OnBackgroundColorPropertyChanged((Color)newValue);
        });

        public new Color BackgroundColor
        {
            get
            {
                return (Color)GetValue(BackgroundColorProperty);
            }
            set
            {
                SetValue(BackgroundColorProperty, value);
            }
        }

        /// <summary>
        /// Normal border colour, kept apart from the displayed base.BorderColor in the same way as
        /// BackgroundColor. There is no disabled border colour, so only a pressed override holds
        /// back an update.
        /// </summary>
        public static readonly BindableProperty BorderColorProperty = BindableProperty.Create("BorderColor", typeof(Color), typeof(ClickableContentView), Color.Default, BindingMode.TwoWay, null, delegate (BindableObject bindable, object oldValue, object newValue)
        {
            ((ClickableContentView)bindable).OnBorderColorPropertyChanged((Color)newValue);
        });

        public new Color BorderColor
        {
            get
            {
                return (Color)GetValue(BorderColorProperty);
            }
            set
            {
                SetValue(BorderColorProperty, value);
            }
        }

        /// <summary>
        /// Normal gradient orientation. Unlike the colours it has no Color.Default-style unset
        /// value, so every press replaces the displayed orientation with
        /// PressedBackgroundGradientOrientation.
        /// </summary>
        public static readonly BindableProperty BackgroundGradientOrientationProperty = BindableProperty.Create("BackgroundGradientOrientation", typeof(GradientOrientation), typeof(ClickableContentView), GradientOrientation.Vertical, BindingMode.TwoWay, null, delegate (BindableObject bindable, object oldValue, object newValue)
        {
            ((ClickableContentView)bindable).OnBackgroundGradientOrientationPropertyChanged((GradientOrientation)newValue);
        });

        public GradientOrientation BackgroundGradientOrientation
        {
            get
            {
                return (GradientOrientation)GetValue(BackgroundGradientOrientationProperty);
            }
            set
            {
                SetValue(BackgroundGradientOrientationProperty, value);
            }
        }

        public static readonly BindableProperty BackgroundGradientStartColorProperty = BindableProperty.Create("BackgroundGradientStartColor", typeof(Color), typeof(ClickableContentView), Color.Default, BindingMode.TwoWay, null, delegate (BindableObject bindable, object oldValue, object newValue)
        {
            ((ClickableContentView)bindable).OnBackgroundGradientStartColorPropertyChanged((Color)newValue);
        });

        public Color BackgroundGradientStartColor
        {
            get
            {
                return (Color)GetValue(BackgroundGradientStartColorProperty);
            }
            set
            {
                SetValue(BackgroundGradientStartColorProperty, value);
            }
        }

        public static readonly BindableProperty BackgroundGradientEndColorProperty = BindableProperty.Create("BackgroundGradientEndColor", typeof(Color), typeof(ClickableContentView), Color.Default, BindingMode.TwoWay, null, delegate (BindableObject bindable, object oldValue, object newValue)
        {
            ((ClickableContentView)bindable).OnBackgroundGradientEndColorPropertyChanged((Color)newValue);
        });

        public Color BackgroundGradientEndColor
        {
            get
            {
                return (Color)GetValue(BackgroundGradientEndColorProperty);
            }
            set
            {
                SetValue(BackgroundGradientEndColorProperty, value);
            }
        }

        /// <summary>
        /// Background while pressed. Color.Default keeps the normal colour during a press.
        /// </summary>
        public static readonly BindableProperty PressedColorProperty = BindableProperty.Create("PressedColor", typeof(Color), typeof(ClickableContentView), Color.Default, BindingMode.TwoWay, null, delegate (BindableObject bindable, object oldValue, object newValue)
        {
            ((ClickableContentView)bindable).OnPressedColorPropertyChanged((Color)newValue);
        });

        public Color PressedColor
        {
            get
            {
                return (Color)GetValue(PressedColorProperty);
            }
            set
            {
                SetValue(PressedColorProperty, value);
            }
        }

        public static readonly BindableProperty PressedBorderColorProperty = BindableProperty.Create("PressedBorderColor", typeof(Color), typeof(ClickableContentView), Color.Default, BindingMode.TwoWay, null, delegate (BindableObject bindable, object oldValue, object newValue)
        {
            ((ClickableContentView)bindable).OnPressedBorderColorPropertyChanged((Color)newValue);
        });

        public Color PressedBorderColor
        {
            get
            {
                return (Color)GetValue(PressedBorderColorProperty);
            }
            set
            {
                SetValue(PressedBorderColorProperty, value);
            }
        }

        /// <summary>
        /// Opacity given to Content while pressed. Any negative value, including the default -1,
        /// leaves opacity alone. There is no change callback, so a new value shows only on the next
        /// press.
        /// </summary>
        public static readonly BindableProperty PressedContentOpacityProperty = BindableProperty.Create("PressedContentOpacity", typeof(double), typeof(ClickableContentView), -1.0, BindingMode.TwoWay, null, null, null, null, null);

        public double PressedContentOpacity
        {
            get
            {
                return (double)GetValue(PressedContentOpacityProperty);
            }
            set
            {
                SetValue(PressedContentOpacityProperty, value);
            }
        }

        public static readonly BindableProperty PressedBackgroundGradientOrientationProperty = BindableProperty.Create("PressedBackgroundGradientOrientation", typeof(GradientOrientation), typeof(ClickableContentView), GradientOrientation.Vertical, BindingMode.TwoWay, null, delegate (BindableObject bindable, object oldValue, object newValue)
        {
            ((ClickableContentView)bindable).OnPressedBackgroundGradientOrientationPropertyChanged((GradientOrientation)newValue);
        });

        public GradientOrientation PressedBackgroundGradientOrientation
        {
            get
            {
                return (GradientOrientation)GetValue(PressedBackgroundGradientOrientationProperty);
            }
            set
            {
                SetValue(PressedBackgroundGradientOrientationProperty, value);
            }
        }

        public static readonly BindableProperty PressedBackgroundGradientStartColorProperty = BindableProperty.Create("PressedBackgroundGradientStartColor", typeof(Color), typeof(ClickableContentView), Color.Default, BindingMode.TwoWay, null, delegate (BindableObject bindable, object oldValue, object newValue)
        {
            ((ClickableContentView)bindable).OnPressedBackgroundGradientStartColorPropertyChanged((Color)newValue);
        });

        public Color PressedBackgroundGradientStartColor
        {
            get
            {
                return (Color)GetValue(PressedBackgroundGradientStartColorProperty);
            }
            set
            {
                SetValue(PressedBackgroundGradientStartColorProperty, value);
            }
        }

        public static readonly BindableProperty PressedBackgroundGradientEndColorProperty = BindableProperty.Create("PressedBackgroundGradientEndColor", typeof(Color), typeof(ClickableContentView), Color.Default, BindingMode.TwoWay, null, delegate (BindableObject bindable, object oldValue, object newValue)
        {
            ((ClickableContentView)bindable).OnPressedBackgroundGradientEndColorPropertyChanged((Color)newValue);
        });

        public Color PressedBackgroundGradientEndColor
        {
            get
            {
                return (Color)GetValue(PressedBackgroundGradientEndColorProperty);
            }
            set
            {
                SetValue(PressedBackgroundGradientEndColorProperty, value);
            }
        }

        /// <summary>
        /// Background while IsEnabled is false. Color.Default keeps the normal colour.
        /// </summary>
        public static readonly BindableProperty DisabledBackgroundColorProperty = BindableProperty.Create("DisabledBackgroundColor", typeof(Color), typeof(ClickableContentView), Color.Default, BindingMode.TwoWay, null, delegate (BindableObject bindable, object oldValue, object newValue)
        {
            ((ClickableContentView)bindable).OnDisabledBackgroundColorPropertyChanged((Color)newValue);
        });

        public Color DisabledBackgroundColor
        {
            get
            {
                return (Color)GetValue(DisabledBackgroundColorProperty);
            }
            set
            {
                SetValue(DisabledBackgroundColorProperty, value);
            }
        }

        /// <summary>
        /// Content opacity while disabled, where a negative value means no change. The callback
        /// reapplies it at once, but SetDisabledContentOpacity ignores the call while the view is
        /// enabled.
        /// </summary>
        public static readonly BindableProperty DisabledContentOpacityProperty = BindableProperty.Create("DisabledContentOpacity", typeof(double), typeof(ClickableContentView), -1.0, BindingMode.TwoWay, null, delegate (BindableObject bindable, object oldValue, object newValue)
        {
            ((ClickableContentView)bindable).SetDisabledContentOpacity();
        }, null, null, null);

        public double DisabledContentOpacity
        {
            get
            {
                return (double)GetValue(DisabledContentOpacityProperty);
            }
            set
            {
                SetValue(DisabledContentOpacityProperty, value);
            }
        }

        /// <summary>
        /// Executed with ClickedCommandParameter after TouchUpCommand on each release handled by
        /// the inner command. It is called without a CanExecute check.
        /// </summary>
        public static readonly BindableProperty ClickedCommandProperty = BindableProperty.Create("ClickedCommand", typeof(ICommand), typeof(ClickableContentView), null, BindingMode.TwoWay, null, null, null, null, null);

        public ICommand ClickedCommand
        {
            get
            {
                return (ICommand)GetValue(ClickedCommandProperty);
            }
            set
            {
                SetValue(ClickedCommandProperty, value);
            }
        }

        public static readonly BindableProperty ClickedCommandParameterProperty = BindableProperty.Create("ClickedCommandParameter", typeof(object), typeof(ClickableContentView), null, BindingMode.TwoWay, null, null, null, null, null);

        public object ClickedCommandParameter
        {
            get
            {
                return GetValue(ClickedCommandParameterProperty);
            }
            set
            {
                SetValue(ClickedCommandParameterProperty, value);
            }
        }

        /// <summary>
        /// Milliseconds the pressed look is kept at least, measured from touch down.
        /// </summary>
        public static readonly BindableProperty MinimumClickDurationProperty = BindableProperty.Create("MinimumClickDuration", typeof(int), typeof(ClickableContentView), DEFAULT_MINIMUM_DURATION, BindingMode.TwoWay, null, null, null, null, null);

        public int MinimumClickDuration
        {
            get
            {
                return (int)GetValue(MinimumClickDurationProperty);
            }
            set
            {
                SetValue(MinimumClickDurationProperty, value);
            }
        }

        /// <summary>
        /// When true, ClickedCommand runs on the main thread after a 1 ms background delay instead
        /// of inline. The touch-up handler therefore returns before the command runs.
        /// </summary>
        public static readonly BindableProperty DelayCommandExecutionProperty = BindableProperty.Create("DelayCommandExecution", typeof(bool), typeof(ClickableContentView), null, BindingMode.TwoWay, null, null, null, null, null);

        public bool DelayCommandExecution
        {
            get
            {
                return (bool)GetValue(DelayCommandExecutionProperty);
            }
            set
            {
                SetValue(DelayCommandExecutionProperty, value);
            }
        }

        public static readonly BindableProperty TouchUpCommandProperty = BindableProperty.Create("TouchUpCommand", typeof(ICommand), typeof(ClickableContentView), null, BindingMode.TwoWay, null, null, null, null, null);

        /// <summary>
        /// Hides the base TouchUpCommand, which the constructor fills with the inner command. This
        /// one belongs to the caller, and the inner command runs it only when CanExecute with
        /// TouchUpCommandParameter returns true.
        /// </summary>
        public new ICommand TouchUpCommand
        {
            get
            {
                return (ICommand)GetValue(TouchUpCommandProperty);
            }
            set
            {
                SetValue(TouchUpCommandProperty, value);
            }
        }

        public static readonly BindableProperty TouchUpCommandParameterProperty = BindableProperty.Create("TouchUpCommandParameter", typeof(object), typeof(ClickableContentView), null, BindingMode.TwoWay, null, null, null, null, null);

        public new object TouchUpCommandParameter
        {
            get
            {
                return GetValue(TouchUpCommandParameterProperty);
            }
            set
            {
                SetValue(TouchUpCommandParameterProperty, value);
            }
        }

        /// <summary>
        /// Reports the press state outward only (OneWayToSource). SetPressedState sets it true and
        /// SetSavedState sets it false. Because the restore is delayed, it can stay true for up to
        /// MinimumClickDuration after release.
        /// </summary>
        public static readonly BindableProperty IsPressedProperty = BindableProperty.Create("IsPressed", typeof(bool), typeof(ClickableContentView), false, BindingMode.OneWayToSource, null, null, null, null, null);

        public bool IsPressed
        {
            get
            {
                return (bool)GetValue(IsPressedProperty);
            }
            set
            {
                SetValue(IsPressedProperty, value);
            }
        }

        public ClickableContentView()
        {
            // Sends the base class's touch-up execution through this class so that both the
            // caller's TouchUpCommand and ClickedCommand fire. Assigning base.TouchUpCommand
            // anywhere else would bypass both.
            base.TouchUpCommand = CreateInnerTouchUpCommand();
        }

        /// <summary>
        /// Reacts to two base properties. HitView starts or ends a press, and IsEnabled switches
        /// between the disabled look and the normal look. Other property names only reach the base
        /// handler.
        /// </summary>
        protected override void OnPropertyChanged(string propertyName = null)
        {
            base.OnPropertyChanged(propertyName);
            if (!(propertyName == "HitView"))
            {
                if (propertyName == "IsEnabled")
                {
                    if (IsEnabled)
                    {
                        SetSavedState();
                    }
                    else
                    {
                        SetDisabledState();
                    }
                }
            }
            else if (HitView)
            {
                // Touch down: show the pressed look now.
                SetPressedState();
            }
            else
            {
                // Release: the normal look returns once any remaining minimum duration has passed.
                SetIdleState();
            }
        }

        /// <summary>
        /// Builds the command placed in base.TouchUpCommand. It reads TouchUpCommand,
        /// ClickedCommand and their parameters when it executes, so rebinding them later takes
        /// effect without rebuilding this command.
        /// </summary>
        private ICommand CreateInnerTouchUpCommand()
        {
            return new Command(delegate (object obj)
            {
                ICommand touchUpCommand = TouchUpCommand;
                if (touchUpCommand != null && touchUpCommand.CanExecute(TouchUpCommandParameter))
                {
                    TouchUpCommand.Execute(TouchUpCommandParameter);
                }
                // A duration of 0 runs ClickedCommand synchronously. A duration of 1 schedules it
                // on the main thread after a short background delay.
                Invoke(delegate
                {
                    ClickedCommand?.Execute(ClickedCommandParameter);
                }, DelayCommandExecution ? 1 : 0);
            });
        }

        /// <summary>
        /// Schedules the return to the normal look so the pressed look lasts at least
        /// MinimumClickDuration from touch down. With the default 150 ms, a release 40 ms after the
        /// press waits 110 ms. A release after 200 ms gives Math.Max(0, -50) = 0 and restores at
        /// once on the calling thread.
        /// </summary>
        private void SetIdleState()
        {
            // Elapsed ticks become milliseconds through TimeSpan, at 10,000 ticks per millisecond.
            int duration = Convert.ToInt32(new TimeSpan(DateTime.UtcNow.Ticks - _pressedTime).TotalMilliseconds);
            // Passing this press's token lets a new press cancel the restore, so a quick second
            // tap is not reset to the normal look mid-press.
            Invoke(delegate
            {
                SetSavedState();
            }, Math.Max(0, MinimumClickDuration - duration), _pressedCts.Token);
        }

        /// <summary>
        /// Touch down: applies every pressed override at once and starts a new timing window.
        /// </summary>
        private void SetPressedState()
        {
            // Cancels any restore still waiting from the previous release before replacing the
            // source.
            _pressedCts?.Cancel();
            _pressedCts = new CancellationTokenSource();
            _pressedTime = DateTime.UtcNow.Ticks;
            IsPressed = true;
            SetPressedBackgroundColor();
            SetPressedGradientBackground();
            SetPressedBorderColor();
            SetPressedContentOpacity();
        }

        private void SetPressedBackgroundColor()
        {
            if (!(PressedColor == Color.Default))
            {
                base.BackgroundColor = PressedColor;
            }
        }

        private void SetPressedGradientBackground()
        {
            // Like the solid colours, a gradient colour of Color.Default keeps the current value.
            if (!(PressedBackgroundGradientStartColor == Color.Default))
            {
                base.BackgroundGradientStartColor = PressedBackgroundGradientStartColor;
            }
            if (!(PressedBackgroundGradientEndColor == Color.Default))
            {
                base.BackgroundGradientEndColor = PressedBackgroundGradientEndColor;
            }
            // Orientation is copied on every press, even when no pressed gradient colours are set.
            base.BackgroundGradientOrientation = PressedBackgroundGradientOrientation;
        }

        private void SetPressedBorderColor()
        {
            if (!(PressedBorderColor == Color.Default))
            {
                base.BorderColor = PressedBorderColor;
            }
        }

        /// <summary>
        /// Applies the pressed opacity only when it is zero or more and Content exists. A later
        /// release puts back the opacity saved here.
        /// </summary>
        private void SetPressedContentOpacity()
        {
            if (!(PressedContentOpacity < 0.0) && base.Content != null)
            {
                // Keeps an opacity already saved by an earlier override, such as the disabled
                // state, so the restore returns to the original value.
                if (!_savedContentOpacity.HasValue)
                {
                    _savedContentOpacity = base.Content.Opacity;
                }
                base.Content.Opacity = PressedContentOpacity;
            }
        }

        /// <summary>
        /// The disabled look covers only background colour and content opacity. Border and gradient
        /// keep whatever is displayed.
        /// </summary>
        private void SetDisabledState()
        {
            SetDisabledBackgroundColor();
            SetDisabledContentOpacity();
        }

        private void SetDisabledBackgroundColor()
        {
            if (!(DisabledBackgroundColor == Color.Default))
            {
                base.BackgroundColor = DisabledBackgroundColor;
            }
        }

        private void SetDisabledContentOpacity()
        {
            // This method is also called from the DisabledContentOpacity callback, hence the
            // IsEnabled check: changing that value while enabled does nothing.
            if (!IsEnabled && !(DisabledContentOpacity < 0.0) && base.Content != null)
            {
                if (!_savedContentOpacity.HasValue)
                {
                    _savedContentOpacity = base.Content.Opacity;
                }
                base.Content.Opacity = DisabledContentOpacity;
            }
        }

        /// <summary>
        /// Restores the normal look from this class's properties after a release and when IsEnabled
        /// becomes true. Normal colours are copied to the base every time, Color.Default included.
        /// </summary>
        private void SetSavedState()
        {
            IsPressed = false;
            SetNormalBackgroundColor();
            SetNormalGradientBackgroundColor();
            SetNormalBorderColor();
            SetSavedContentOpacity();
        }

        private void SetNormalBackgroundColor()
        {
            base.BackgroundColor = BackgroundColor;
        }

        private void SetNormalGradientBackgroundColor()
        {
            base.BackgroundGradientStartColor = BackgroundGradientStartColor;
            base.BackgroundGradientEndColor = BackgroundGradientEndColor;
            base.BackgroundGradientOrientation = BackgroundGradientOrientation;
        }

        private void SetNormalBorderColor()
        {
            base.BorderColor = BorderColor;
        }

        /// <summary>
        /// Acts only when an override saved an opacity. Clearing the field lets the next override
        /// capture whatever opacity is current then.
        /// </summary>
        private void SetSavedContentOpacity()
        {
            if (_savedContentOpacity.HasValue && base.Content != null)
            {
                base.Content.Opacity = _savedContentOpacity.Value;
                _savedContentOpacity = null;
            }
        }

        /// <summary>
        /// Runs an action now or later. Duration 0 runs it synchronously on the caller's thread.
        /// Any other value waits on a thread-pool task and then posts the action to the main thread
        /// with Device.BeginInvokeOnMainThread.
        /// </summary>
        private void Invoke(Action action, int duration, CancellationToken cancellationToken = default(CancellationToken))
        {
            if (duration == 0)
            {
                action();
                return;
            }
            Task.Run(async delegate
            {
                // A cancellation during the wait ends the task with an exception, so the post is
                // never reached.
                await Task.Delay(duration, cancellationToken);
                // Covers a cancellation that arrives just after the delay completes.
                if (!cancellationToken.IsCancellationRequested)
                {
                    Device.BeginInvokeOnMainThread(action);
                }
            }, cancellationToken);
        }

        /// <summary>
        /// Shows a new normal background unless an override is on screen, which happens while
        /// pressed with a PressedColor set or while disabled with a DisabledBackgroundColor set. In
        /// those cases only the stored value changes, and SetSavedState applies it later.
        /// </summary>
        private void OnBackgroundColorPropertyChanged(Color newValue)
        {
            if (!IsPressed || !(PressedColor != Color.Default))
            {
                if (IsEnabled || !(DisabledBackgroundColor != Color.Default))
                {
                    base.BackgroundColor = newValue;
                }
            }
        }

        /// <summary>
        /// While pressed, shows the new pressed colour, or falls back to the normal BackgroundColor
        /// when reset to Color.Default. When not pressed, the value waits for the next press.
        /// </summary>
        private void OnPressedColorPropertyChanged(Color newValue)
        {
            if (IsPressed)
            {
                base.BackgroundColor = ((newValue != Color.Default) ? newValue : BackgroundColor);
            }
        }

        /// <summary>
        /// Same rule as the background but with no disabled case: a new normal border shows unless
        /// a pressed border colour is on screen.
        /// </summary>
        private void OnBorderColorPropertyChanged(Color newValue)
        {
            if (!IsPressed || !(PressedBorderColor != Color.Default))
            {
                base.BorderColor = newValue;
            }
        }

        private void OnPressedBorderColorPropertyChanged(Color newValue)
        {
            if (IsPressed)
            {
                base.BorderColor = ((newValue != Color.Default) ? newValue : BorderColor);
            }
        }

        /// <summary>
        /// Orientation has no unset value. A new normal orientation shows only while not pressed,
        /// and a new pressed one only while pressed.
        /// </summary>
        private void OnBackgroundGradientOrientationPropertyChanged(GradientOrientation newValue)
        {
            if (!IsPressed)
            {
                base.BackgroundGradientOrientation = newValue;
            }
        }

        private void OnPressedBackgroundGradientOrientationPropertyChanged(GradientOrientation newValue)
        {
            if (IsPressed)
            {
                base.BackgroundGradientOrientation = newValue;
            }
        }

        /// <summary>
        /// Start and end gradient colours follow the same pair of rules. A normal value shows
        /// unless a pressed override is active. A pressed value shows only during a press, and
        /// Color.Default falls back to the normal colour.
        /// </summary>
        private void OnBackgroundGradientStartColorPropertyChanged(Color newValue)
        {
            if (!IsPressed || !(PressedBackgroundGradientStartColor != Color.Default))
            {
                base.BackgroundGradientStartColor = newValue;
            }
        }

        private void OnPressedBackgroundGradientStartColorPropertyChanged(Color newValue)
        {
            if (IsPressed)
            {
                base.BackgroundGradientStartColor = ((newValue != Color.Default) ? newValue : BackgroundGradientStartColor);
            }
        }

        private void OnBackgroundGradientEndColorPropertyChanged(Color newValue)
        {
            if (!IsPressed || !(PressedBackgroundGradientEndColor != Color.Default))
            {
                base.BackgroundGradientEndColor = newValue;
            }
        }

        private void OnPressedBackgroundGradientEndColorPropertyChanged(Color newValue)
        {
            if (IsPressed)
            {
                base.BackgroundGradientEndColor = ((newValue != Color.Default) ? newValue : BackgroundGradientEndColor);
            }
        }

        /// <summary>
        /// While disabled, shows the new disabled colour or falls back to the normal
        /// BackgroundColor. When enabled, the value waits for SetDisabledState.
        /// </summary>
        private void OnDisabledBackgroundColorPropertyChanged(Color newValue)
        {
            if (!IsEnabled)
            {
                base.BackgroundColor = ((newValue != Color.Default) ? newValue : BackgroundColor);
            }
        }
    }
}
