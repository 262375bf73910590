namespace NormeZo.UIComponents.Views.NavigationBars.Internals {
    using Xamarin.Forms;
    using Xamarin.Forms.Xaml;
    
    
    [XamlCompilationAttribute(XamlCompilationOptions.Compile)]
    public partial class MinimumHeader : Xamarin.Forms.ContentView {
        
        public static readonly BindableProperty BackButtonImageSourceProperty = BindableProperty.Create("BackButtonImageSource", typeof(ImageSource), typeof(MinimumHeader), default(ImageSource), BindingMode.OneWay, null, (bindable, oldValue, newValue) => {
            var control = (MinimumHeader)bindable;
            control.BackButtonImg.Source = (ImageSource)newValue;
        });
        
        public static readonly BindableProperty BackButtonPaddingProperty = BindableProperty.Create("BackButtonPadding", typeof(Thickness), typeof(MinimumHeader), default(Thickness), BindingMode.OneWay, null, null, (bindable, oldValue, newValue) => {
            var control = (MinimumHeader)bindable;
            control.BackButtonContainer.Padding = (Thickness)newValue;
        });
        
        
        public static readonly BindableProperty BackButtonIsVisibleProperty = BindableProperty.Create("BackButtonIsVisible", typeof(bool), typeof(MinimumHeader), false, BindingMode.OneWay, null, null, (bindable, oldValue, newValue) => {
            var control = (MinimumHeader)bindable;
            control.BackButtonContainer.IsVisible = (bool)newValue;
        });
        
        public static readonly BindableProperty BackButtonCommandProperty = BindableProperty.Create("BackButtonCommand", typeof(global::System.Windows.Input.ICommand), typeof(MinimumHeader), default(global::System.Windows.Input.ICommand), BindingMode.OneWay, null, null, (bindable, oldValue, newValue) => {
            var control = (MinimumHeader)bindable;
            control.BackButtonContainer.ClickedCommand = (global::System.Windows.Input.ICommand)newValue;
        });
        
        
        public static readonly BindableProperty BackButtonWidthRequestProperty = BindableProperty.Create("BackButtonWidthRequest", typeof(double), typeof(MinimumHeader), 24.0, BindingMode.OneWay, null, null, (bindable, oldValue, newValue) => {
            var control = (MinimumHeader)bindable;
            control.BackButtonImg.WidthRequest = (double)newValue;
        });
        
        public static readonly BindableProperty BackButtonHeightRequestProperty = BindableProperty.Create("BackButtonHeightRequest", typeof(double), typeof(MinimumHeader), 24.0, BindingMode.OneWay, null, null, (bindable, oldValue, newValue) => {
            var control = (MinimumHeader)bindable;
            control.BackButtonImg.HeightRequest = (double)newValue;
        });
        
        public static readonly BindableProperty RightButtonImageSourceProperty = BindableProperty.Create("RightButtonImageSource", typeof(ImageSource), typeof(MinimumHeader), default(ImageSource), BindingMode.OneWay, null, (bindable, oldValue, newValue) => {
            var control = (MinimumHeader)bindable;
            control.RightButtonImg.Source = (ImageSource)newValue;
        });
        
        public static readonly BindableProperty RightButtonPaddingProperty = BindableProperty.Create("RightButtonPadding", typeof(Thickness), typeof(MinimumHeader), default(Thickness), BindingMode.OneWay, null, null, (bindable, oldValue, newValue) => {
            var control = (MinimumHeader)bindable;
            control.RightButtonContainer.Padding = (Thickness)newValue;
        });
        
        public static readonly BindableProperty RightButtonIsVisibleProperty = BindableProperty.Create("RightButtonIsVisible", typeof(bool), typeof(MinimumHeader), false, BindingMode.OneWay, null, null, (bindable, oldValue, newValue) => {
            var control = (MinimumHeader)bindable;
            control.RightButtonContainer.IsVisible = (bool)newValue;
        });
        
        public static readonly BindableProperty RightButtonCommandProperty = BindableProperty.Create("RightButtonCommand", typeof(global::System.Windows.Input.ICommand), typeof(MinimumHeader), default(global::System.Windows.Input.ICommand), BindingMode.OneWay, null, null, (bindable, oldValue, newValue) => {
            var control = (MinimumHeader)bindable;
            control.RightButtonContainer.ClickedCommand = (global::System.Windows.Input.ICommand)newValue;
        });
        
        public static readonly BindableProperty RightButtonWidthRequestProperty = BindableProperty.Create("RightButtonWidthRequest", typeof(double), typeof(MinimumHeader), 24.0, BindingMode.OneWay, null, null, (bindable, oldValue, newValue) => {
            var control = (MinimumHeader)bindable;
            control.RightButtonImg.WidthRequest = (double)newValue;
        });
        
        public static readonly BindableProperty RightButtonHeightRequestProperty = BindableProperty.Create("RightButtonHeightRequest", typeof(double), typeof(MinimumHeader), 24.0, BindingMode.OneWay, null, null, (bindable, oldValue, newValue) => {
            var control = (MinimumHeader)bindable;
            control.RightButtonImg.HeightRequest = (double)newValue;
        });
        
        public static readonly BindableProperty ContainerViewProperty = BindableProperty.Create("ContainerView", typeof(Xamarin.Forms.View), typeof(MinimumHeader), default(Xamarin.Forms.View), BindingMode.OneWay, null, null, (bindable, oldValue, newValue) => {
            var control = (MinimumHeader)bindable;
            control.Container.Content = (Xamarin.Forms.View)newValue;
        });
        
        private const bool ANIMATED = true;
        
        private const uint ANIMATION_DURATION = 200;
        
        public MinimumHeader() {
            InitializeComponent();
        }
        
        public ImageSource BackButtonImageSource {
            get {
                return (ImageSource)GetValue(BackButtonImageSourceProperty);
            }
            set {
                SetValue(BackButtonImageSourceProperty, value);
            }
        }
        
        public Thickness BackButtonPadding {
            get {
                return (Thickness)GetValue(BackButtonPaddingProperty);
            }
            set {
                SetValue(BackButtonPaddingProperty, value);
            }
        }
        
        public bool BackButtonIsVisible {
            get {
                return (bool)GetValue(BackButtonIsVisibleProperty);
            }
            set {
                SetValue(BackButtonIsVisibleProperty, value);
            }
        }
        
        public global::System.Windows.Input.ICommand BackButtonCommand {
            get {
                return (global::System.Windows.Input.ICommand)GetValue(BackButtonCommandProperty);
            }
            set {
                SetValue(BackButtonCommandProperty, value);
            }
        }
        
        public double BackButtonWidthRequest {
            get {
                return (double)GetValue(BackButtonWidthRequestProperty);
            }
            set {
                SetValue(BackButtonWidthRequestProperty, value);
            }
        }
        
        public double BackButtonHeightRequest {
            get {
                return (double)GetValue(BackButtonHeightRequestProperty);
            }
            set {
                SetValue(BackButtonHeightRequestProperty, value);
            }
        }
        
        public ImageSource RightButtonImageSource {
            get {
                return (ImageSource)GetValue(RightButtonImageSourceProperty);
            }
            set {
                SetValue(RightButtonImageSourceProperty, value);
            }
        }
        
        public Thickness RightButtonPadding {
            get {
                return (Thickness)GetValue(RightButtonPaddingProperty);
            }
            set {
                SetValue(RightButtonPaddingProperty, value);
            }
        }
        
        public bool RightButtonIsVisible {
            get {
                return (bool)GetValue(RightButtonIsVisibleProperty);
            }
            set {
                SetValue(RightButtonIsVisibleProperty, value);
            }
        }
        
        public global::System.Windows.Input.ICommand RightButtonCommand {
            get {
                return (global::System.Windows.Input.ICommand)GetValue(RightButtonCommandProperty);
            }
            set {
                SetValue(RightButtonCommandProperty, value);
            }
        }
        
        public double RightButtonWidthRequest {
            get {
                return (double)GetValue(RightButtonWidthRequestProperty);
            }
            set {
                SetValue(RightButtonWidthRequestProperty, value);
            }
        }
        
        public double RightButtonHeightRequest {
            get {
                return (double)GetValue(RightButtonHeightRequestProperty);
            }
            set {
                SetValue(RightButtonHeightRequestProperty, value);
            }
        }
        
        public Xamarin.Forms.View ContainerView {
            get {
                return (Xamarin.Forms.View)GetValue(ContainerViewProperty);
            }
            set {
                SetValue(ContainerViewProperty, value);
            }
        }
        
        public void HandleOpacityWithAnimation(bool isVisible) {
            Animation animation = new Animation(v => {
                if (isVisible) {
                    Opacity = v;
                    return;
                }
                Opacity = (1 - v);
            }, 0.0, 1.0);
            animation.Commit(this
                        , "anim"
                        , 16
                        , ANIMATION_DURATION, finished: (a,b) => {
                if (isVisible) {
                    Opacity = 1;
                    return;
                }
                Opacity = 0;
            });
        }
    }
}
