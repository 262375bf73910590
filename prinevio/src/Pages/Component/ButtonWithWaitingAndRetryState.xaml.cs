/*
 * Renders a button with three looks, chosen by CurrentLoadingState: a normal green title, a
 * three-dot waiting animation, and a red-bordered retry title with an icon. Every bindable
 * property except Command feeds into OnLoadingStatePropertyChanged, which sets colors, text and
 * visibility. Command is passed straight to GestureView as its touch-up command. While loading,
 * LaunchWaitingAnimation sets the dots' starting opacities and LoopAnimationWithRepeat commits a
 * one-second cycle under WAITING_BUTTON_ANIM_NAME, which repeats while the state stays LOADING.
 * Any other state aborts that animation by the same name.
 */
using Plugin.Fingerprint.Abstractions;
using prinevio.Sources.Pages.Component.Loading;
using prinevio.Sources.Pages.Constants;
using System.Linq;
using System.Windows.Input;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace prinevio.Sources.Pages.Component {
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class ButtonWithWaitingAndRetryState : StackLayout {


        #region Constants
        /// <summary>
        /// Commit and AbortAnimation must use this same name, because the running animation is
        /// found and stopped only by it.
        /// </summary>
        private const string WAITING_BUTTON_ANIM_NAME = "WaitingAnimation";

        /// <summary>
        /// Opacity range for the dots: a dim dot sits at 0.3 and the lit dot at 1.0.
        /// </summary>
        private const double LOW_INTENSITY = 0.3;
        private const double PEAK_INTENSITY = 1.0;

        /// <summary>
        /// Fractions of one animation cycle. With the 1000 ms length passed to Commit, each third
        /// lasts about 333 ms.
        /// </summary>
        private const double T0 = 0.0;
        private const double T1 = 1.0 / 3.0;
        private const double T2 = 2.0 / 3.0;
        private const double T3 = 1.0;
        #endregion

        #region Properties
        #region Enumeration Text
        public static readonly BindableProperty TextProperty =
     BindableProperty.Create("Text",
                             typeof(string),
                             typeof(ButtonWithWaitingAndRetryState),
                             string.Empty,
                             BindingMode.TwoWay,
                             null,
                             (BindableObject bindable, object oldValue, object newValue) =>
                             {
                                 // Changing either text re-runs the full state update with the
                                 // current state, so the title shows Text or RetryText depending
                                 // on whether the button is in ERROR.
                                 var component = (ButtonWithWaitingAndRetryState)bindable;
                                 component.OnLoadingStatePropertyChanged(component.CurrentLoadingState);
                             }
                             , null, null, null);

        public string Text
        {
            get => (string)GetValue(TextProperty);
            set => SetValue(TextProperty, (string)value);
        }
        #endregion
        #region Enumeration RetryText
        public static readonly BindableProperty RetryTextProperty =
     BindableProperty.Create("RetryText",
                             typeof(string),
                             typeof(ButtonWithWaitingAndRetryState),
                             string.Empty,
                             BindingMode.TwoWay,
                             null,
                             (BindableObject bindable, object oldValue, object newValue) =>
                             {
                                 var component = (ButtonWithWaitingAndRetryState)bindable;
                                 component.OnLoadingStatePropertyChanged(component.CurrentLoadingState);
                             }
                             , null, null, null);

        public string RetryText
        {
            get => (string)GetValue(RetryTextProperty);
            set => SetValue(RetryTextProperty, (string)value);
        }
        #endregion
        #region Enumeration Command
        /// <summary>
        /// Taps are not handled in this class. Whenever this property changes, including to null,
        /// its new value is forwarded to GestureView.TouchUpCommand.
        /// </summary>
        public static readonly BindableProperty CommandProperty =
     BindableProperty.Create(nameof(Command),
                             typeof(ICommand),
                             typeof(ButtonWithWaitingAndRetryState),
                             null,
                             BindingMode.TwoWay,
                             null,
                             (BindableObject bindable, object oldValue, object newValue) =>
                             {
                                 (bindable as ButtonWithWaitingAndRetryState).GestureView.TouchUpCommand = (ICommand)newValue;
                             }
                             , null, null, null);

        public ICommand Command
        {
            get => (ICommand)GetValue(CommandProperty);
            set => SetValue(CommandProperty, (ICommand)value);
        }
        #endregion
        #region Enumeration CurrentLoadingState
        /// <summary>
        /// The default is LOADED. A BindableProperty does not raise its changed callback for its
        /// default value, so the constructor applies the LOADED look itself.
        /// </summary>
        public static readonly BindableProperty CurrentLoadingStateProperty =
     BindableProperty.Create(nameof(CurrentLoadingState),
                             typeof(LoadingState),
                             typeof(ButtonWithWaitingAndRetryState),
                             LoadingState.LOADED,
                             BindingMode.TwoWay,
                             null,
                             (BindableObject bindable, object oldValue, object newValue) =>
                             {
                                 (bindable as ButtonWithWaitingAndRetryState).OnLoadingStatePropertyChanged((LoadingState)newValue);
                             }
                             , null, null, null);

        public LoadingState CurrentLoadingState
        {
            get => (LoadingState)GetValue(CurrentLoadingStateProperty);
            set => SetValue(CurrentLoadingStateProperty, (LoadingState)value);
        }
        #endregion

        /// <summary>
        /// Built on the first loading period and reused for every later one.
        /// </summary>
        private Xamarin.Forms.Animation Anim { get; set; }
        #endregion
        #region Constructor
        public ButtonWithWaitingAndRetryState() {
            // This must run before the state update, because the update touches the named child
            // views that InitializeComponent creates.
            InitializeComponent();
            OnLoadingStatePropertyChanged(LoadingState.LOADED);
        }
        #endregion

        #region WaitingState management
        private void OnLoadingStatePropertyChanged(LoadingState currentLoadingState) {
            var IsLoading = currentLoadingState == LoadingState.LOADING;
            var IsInErrorState = currentLoadingState == LoadingState.ERROR;

            // The title is hidden through Opacity rather than IsVisible, so it keeps its space and
            // the button does not resize while the dots show. The retry icon uses IsVisible and so
            // drops out of the layout outside ERROR.
            ButtonTitle.Opacity = IsLoading ? 0 : 1;
            WaitingAnimation.Opacity = IsLoading ? 1 : 0;
            RetryIcon.IsVisible = IsInErrorState;

            if (IsLoading) {
                LaunchWaitingAnimation();
            } else {
                // Any state other than LOADING stops the dot loop by name.
                this.AbortAnimation(WAITING_BUTTON_ANIM_NAME);
            }

            // ERROR inverts the colors: a white fill with a red border and red text showing
            // RetryText. LOADED and LOADING share the green fill with white text showing Text.
            if (IsInErrorState) {
                GestureView.NormalItemColor = UIConstants.PRIMARY_WHITE_COLOR;
                GestureView.BorderColor = UIConstants.PRIMARY_RED_COLOR;
                GestureView.SelectedItemColor = UIConstants.PRIMARY_WHITE_RED_PRESSED_COLOR;
                ButtonTitle.TextColor = UIConstants.PRIMARY_RED_COLOR;
                ButtonTitle.Text = RetryText;
            } else {
                GestureView.NormalItemColor = UIConstants.PRIMARY_GREEN_COLOR;
                GestureView.BorderColor = UIConstants.PRIMARY_GREEN_COLOR;
                GestureView.SelectedItemColor = UIConstants.PRIMARY_GREEN_PRESSED_COLOR;
                ButtonTitle.TextColor = UIConstants.PRIMARY_WHITE_COLOR;
                ButtonTitle.Text = Text;
            }
        }

        private void LaunchWaitingAnimation() {
            /*
             * WAITING ANIMATION 
             */
            anim_dot_1.Opacity = PEAK_INTENSITY;
            // These starting values equal the state at the end of a cycle, with dot 1 lit, so the
            // first pass begins without a jump.
            anim_dot_2.Opacity = LOW_INTENSITY;
            anim_dot_3.Opacity = LOW_INTENSITY;
            LoopAnimationWithRepeat();
        }

        private void LoopAnimationWithRepeat() {

            // Six child animations, two per third, hand the lit dot along. From 0 to 1/3, dot 1
            // fades from 1.0 to 0.3 while dot 2 rises from 0.3 to 1.0. From 1/3 to 2/3 the light
            // passes from dot 2 to dot 3, and from 2/3 to 1 from dot 3 back to dot 1. Each cycle
            // ends where it began, so repeats look seamless.
            if (Anim == null) {
                Anim = new Xamarin.Forms.Animation {
                    {
                        T0, T1,
                        new Xamarin.Forms.Animation(
                            (v) => { anim_dot_1.Opacity = v; },
                            PEAK_INTENSITY,
                            LOW_INTENSITY)
                    },
                    {
                        T0, T1,
                        new Xamarin.Forms.Animation(
                            (v) => { anim_dot_2.Opacity = v; },
                            LOW_INTENSITY,
                            PEAK_INTENSITY)
                    },
                    {
                        T1, T2,
                        new Xamarin
                        .Forms
                        .Animation        ((v) => { anim_dot_2.Opacity = v; },
                            PEAK_INTENSITY,
                            LOW_INTENSITY)
                    },
                    {
                        T1, T2,
                        new Xamarin
                        .Forms
                        .Animation        ((v) => { anim_dot_3.Opacity = v; },
                            LOW_INTENSITY,
                            PEAK_INTENSITY)
                    },
                    {
                        T2, T3,
                        new Xamarin.Forms.Animation(
                            (v) => { anim_dot_3.Opacity = v; },
                            PEAK_INTENSITY,
                            LOW_INTENSITY)
                    },
                    {
                        T2, T3,
                        new Xamarin.Forms.Animation(
                            (v) => { anim_dot_1.Opacity = v; },
                            LOW_INTENSITY,
                            PEAK_INTENSITY)
                    }
                };
            }

            // Runs with a 16 ms frame rate over 1000 ms with linear easing. The last argument is
            // checked at the end of each cycle and allows another cycle only while
            // CurrentLoadingState is still LOADING, so the loop also stops on its own once the
            // state changes.
            Anim.Commit(this, WAITING_BUTTON_ANIM_NAME, 16, 1000, Easing.Linear,
                (d, f) => {
                    // Enumerating Anim yields its six child animations. Because Anim is reused
                    // rather than rebuilt, the finished callback passes each child to
                    // ReflectionHelpers.SetPrivateField to set its "_finishedTriggered" field back
                    // to false.
                    foreach (var item in Anim.Cast<Xamarin.Forms.Animation>()) {
                        ReflectionHelpers.SetPrivateField(item, "_finishedTriggered", false);
                    }
                }
                , () => CurrentLoadingState == LoadingState.LOADING);
        }
        #endregion
    }
}
