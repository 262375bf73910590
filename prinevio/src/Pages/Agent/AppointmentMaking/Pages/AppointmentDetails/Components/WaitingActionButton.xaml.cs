/*
 * Wraps an inner Button in an AbsoluteLayout that can overlay a waiting animation. Each bindable
 * property forwards its new value to the inner Button, except IsWaiting. IsWaiting shows or hides
 * WaitingLayer, makes the button text transparent, and plays or pauses the Lottie animation
 * alongside a resolved LottieViewModel. The layout follows the button's height through a
 * SizeChanged handler, which Dispose detaches.
 */
using System;
using System.Windows.Input;
using prinevio.Sources.Pages.Component;
using NormeZo.CrossDevice;
using NormeZo.DI;
using Xamarin.Forms;

namespace prinevio.Sources.Pages.Agent.AppointmentMaking.Pages.AppointmentDetails.Components
{
    public partial class WaitingActionButton : AbsoluteLayout, IDisposable
    {
        /// <summary>
        /// Resolved from the dependency container for each instance and handed
        /// ToggleWaitingAnimation at construction. Its OnAppearing and OnDisappearing calls are
        /// paired with playing and pausing WaitingAnimation.
        /// </summary>
        private readonly LottieViewModel           _lottieVm;
        /// <summary>
        /// Text color read from the inner Button right after InitializeComponent and used to
        /// restore the text when waiting ends. A later change to Button.TextColor is overwritten on
        /// the next IsWaiting change.
        /// </summary>
        private readonly Color                     _textColor;
        
        private          bool                      _disposed;

        public string Text
        {
            get
            {
                return (string)GetValue(TextProperty);
            }
            set
            {
                SetValue(TextProperty, value);
            }
        }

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

        public ImageSource LeftIconSource
        {
            get
            {
                return (ImageSource)GetValue(LeftIconSourceProperty);
            }
            set
            {
                SetValue(LeftIconSourceProperty, value);
            }
        }

        public bool IsRightIconVisible
        {
            get
            {
                return (bool)GetValue(IsRightIconVisibleProperty);
            }
            set
            {
                SetValue(IsRightIconVisibleProperty, value);
            }
        }

        public bool IsWaiting
        {
            get
            {
                return (bool)GetValue(IsWaitingProperty);
            }
            set
            {
                SetValue(IsWaitingProperty, value);
            }
        }

        public WaitingActionButton()
        {
            _lottieVm = DependencyResolver.Current.Resolve<LottieViewModel>();
            _lottieVm.Initialize(ToggleWaitingAnimation);
            InitializeComponent();
            // Property-changed callbacks fire only when a value changes, so the current values are
            // copied onto the inner Button by hand. This starts the Button in step with this
            // control.
            Button.Text = Text;
            Button.ClickedCommand = ClickedCommand;
            Button.ClickedCommandParameter = ClickedCommandParameter;
            _textColor = Button.TextColor;
            // Applies the initial waiting state for the same reason. With IsWaiting false, this
            // hides the layer, keeps the captured text color and pauses the animation.
            UpdateWaitingLayerVisibility(IsWaiting);
            Button.SizeChanged += ButtonOnSizeChanged;
        }

        private void ButtonOnSizeChanged(object sender, EventArgs e)
        {
            // Copies the button's rendered height into HeightRequest, so the layout's height
            // tracks the button's.
            HeightRequest = Button.Height;
        }

        private void UpdateWaitingLayerVisibility(bool isWaitingLayerVisible)
        {
            WaitingLayer.IsVisible = isWaitingLayerVisible;
            // Transparent text hides the label behind the waiting layer without changing the text
            // the button lays out.
            Button.TextColor = isWaitingLayerVisible ? Color.Transparent : _textColor;
            ToggleWaitingAnimation();
        }

        private void ToggleWaitingAnimation()
        {
            // Reads IsWaiting rather than taking a parameter, so it reflects the stored value
            // whether it is reached from the property-changed path or from the Lottie view model.
            MainThread.Invoke(() =>
            {
                if (IsWaiting)
                {
                    _lottieVm.OnAppearing();
                    WaitingAnimation.Play();
                }
                else
                {
                    _lottieVm.OnDisappearing();
                    WaitingAnimation.Pause();
                }
            });
        }
        
        /// <summary>
        /// This property and the others default to TwoWay binding. Each change handler casts the
        /// bindable to this control and pushes the new value into the matching inner Button
        /// property.
        /// </summary>
        public static readonly BindableProperty TextProperty
           = BindableProperty.Create(
               propertyName: nameof(Text),
               returnType: typeof(string),
               declaringType: typeof(WaitingActionButton),
               defaultValue: default(string),
               defaultBindingMode: BindingMode.TwoWay,
               propertyChanged: (bindable, oldValue, newValue) => ((WaitingActionButton)bindable).Button.Text = (string)newValue);

        public static readonly BindableProperty ClickedCommandProperty
            = BindableProperty.Create(
                propertyName: nameof(ClickedCommand),
                returnType: typeof(ICommand),
                declaringType: typeof(WaitingActionButton),
                defaultValue: default(ICommand),
                defaultBindingMode: BindingMode.TwoWay,
                propertyChanged: (bindable, value, newValue) => ((WaitingActionButton)bindable).Button.ClickedCommand = (ICommand)newValue);

        public static readonly BindableProperty ClickedCommandParameterProperty
            = BindableProperty.Create(
                propertyName: nameof(ClickedCommandParameter),
                returnType: typeof(object),
                declaringType: typeof(WaitingActionButton),
                defaultValue: default(object),
                defaultBindingMode: BindingMode.TwoWay,
                propertyChanged: (bindable, value, newValue) => ((WaitingActionButton)bindable).Button.ClickedCommandParameter = newValue);

        public static readonly BindableProperty LeftIconSourceProperty
            = BindableProperty.Create(
                nameof(LeftIconSource),
                typeof(ImageSource),
                typeof(WaitingActionButton),
                defaultValue: default(ImageSource),
                defaultBindingMode: BindingMode.TwoWay,
                propertyChanged: (bindable, value, newValue) => ((WaitingActionButton)bindable).Button.LeftIconSource = (ImageSource)newValue);

        public static readonly BindableProperty IsRightIconVisibleProperty
            = BindableProperty.Create(
                nameof(IsRightIconVisible),
                typeof(bool),
                typeof(WaitingActionButton),
                defaultBindingMode: BindingMode.TwoWay,
                propertyChanged: (bindable, value, newValue) => ((WaitingActionButton)bindable).Button.IsRightIconVisible = (bool)newValue);

        /// <summary>
        /// Unlike the others, changes here are not forwarded to the Button; they drive the waiting
        /// overlay and animation instead.
        /// </summary>
        public static readonly BindableProperty IsWaitingProperty
            = BindableProperty.Create(
                nameof(IsWaiting),
                typeof(bool),
                typeof(WaitingActionButton),
                defaultBindingMode: BindingMode.TwoWay,
                propertyChanged: (bindable, value, newValue) => ((WaitingActionButton)bindable).UpdateWaitingLayerVisibility((bool)newValue));

        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        protected virtual void Dispose(bool disposing)
        {
            // A second Dispose call returns here, so the handler is removed only once.
            if (_disposed)
            {
                return;   
            }
            // Only the SizeChanged handler is detached. With disposing false, nothing is released,
            // but the flag is still set.
            if (disposing)
            {
                Button.SizeChanged -= ButtonOnSizeChanged;
            }
            _disposed = true;
        }
    }
}
