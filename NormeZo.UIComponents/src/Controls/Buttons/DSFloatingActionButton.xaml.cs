/*
 * A floating action button that turns its bindable properties into settings on child elements from
 * its XAML. ImageSource, ImageHeight and ImageWidth go to ButtonImage, Color to
 * ButtonImageContainer, and ClickedCommand to ButtonClickableContainer, each through a
 * property-changed callback. A white overlay, ButtonForegroundLayer, shows state through its
 * alpha: fully clear when active, 0.3 while pressed, 0.7 when disabled. The pressed state comes
 * from the container's IsPressed notifications, and the enabled state comes from this view's own
 * IsEnabled.
 */
using System.ComponentModel;
using System.Windows.Input;
using NormeZo.UIComponents.DesignSystem;
using Xamarin.Forms;

namespace NormeZo.UIComponents.Controls.Buttons
{
    public partial class DSFloatingActionButton : ContentView
    {
        /// <summary>
        /// Alpha 0 leaves the colour beneath unchanged, while 0.3 and 0.7 lighten it more strongly
        /// for the pressed and disabled states.
        /// </summary>
        private readonly Color ForegroundLayerActiveColor = DSConstants.WHITE_COLOR.MultiplyAlpha(0);
        private readonly Color ForegroundLayerPressedColor = DSConstants.WHITE_COLOR.MultiplyAlpha(0.3);
        private readonly Color ForegroundLayerDisabledColor = DSConstants.WHITE_COLOR.MultiplyAlpha(0.7);

        public DSFloatingActionButton()
        {
            // This call must come first because it creates the named child elements used below.
            InitializeComponent();
            
            // The callbacks run only when a value changes, so the defaults (white and 32 by 32)
            // are copied to the children here.
            ButtonForegroundLayer.BackgroundColor = ForegroundLayerActiveColor;
            ButtonImageContainer.BackgroundColor = Color;
            ButtonImage.HeightRequest = ImageHeight;
            ButtonImage.WidthRequest = ImageWidth;
            
            // The container reports the pressed state through IsPressed, so its property
            // notifications drive the overlay.
            ButtonClickableContainer.PropertyChanged += ButtonClickableContainerOnPropertyChanged;
        }

        private void ButtonClickableContainerOnPropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            // Other property notifications from the container are ignored.
            if (e.PropertyName == nameof(ButtonClickableContainer.IsPressed))
            {
                ButtonForegroundLayer.BackgroundColor = ButtonClickableContainer.IsPressed ? ForegroundLayerPressedColor : ForegroundLayerActiveColor;
            }
        }

        /// <summary>
        /// IsEnabled has no callback in this class, so this override is what catches its changes;
        /// calling base first keeps the usual notifications.
        /// </summary>
        protected override void OnPropertyChanged(string propertyName = null)
        {
            base.OnPropertyChanged(propertyName);
            if (propertyName == nameof(IsEnabled))
            {
                UpdateIsEnabled();
            }
        }

        private void UpdateIsEnabled()
        {
            // Turning the container off stops it from taking taps while the overlay dims the
            // button.
            ButtonClickableContainer.IsEnabled = IsEnabled;
            ButtonForegroundLayer.BackgroundColor = IsEnabled ? ForegroundLayerActiveColor : ForegroundLayerDisabledColor;
        }

        public static readonly BindableProperty ImageSourceProperty = BindableProperty.Create(
            nameof(ImageSource),
            typeof(ImageSource),
            typeof(DSFloatingActionButton),
            default(ImageSource),
            BindingMode.OneWay,
            propertyChanged: delegate(BindableObject bindable, object oldValue, object newValue)
                {
                    ((DSFloatingActionButton) bindable).ButtonImage.Source = (ImageSource) newValue;
                });
        
        public ImageSource ImageSource
        {
            get => (ImageSource) GetValue(ImageSourceProperty);
            set => SetValue(ImageSourceProperty, value);
        }
        
        /// <summary>
        /// The default is written as 32.0 so the boxed value is a double; a boxed int would make
        /// the double casts in the callback and the getter throw.
        /// </summary>
        public static readonly BindableProperty ImageHeightProperty = BindableProperty.Create(
            nameof(ImageHeight),
            typeof(double),
            typeof(DSFloatingActionButton),
            32.0,
            BindingMode.OneWay,
            propertyChanged: delegate(BindableObject bindable, object oldValue, object newValue) 
                {
                    ((DSFloatingActionButton) bindable).ButtonImage.HeightRequest = (double) newValue;
                });
        
        public double ImageHeight
        {
            get => (double) GetValue(ImageHeightProperty);
            set => SetValue(ImageHeightProperty, value);
        }
        
        public static readonly BindableProperty ImageWidthProperty = BindableProperty.Create(
            nameof(ImageWidth),
            typeof(double),
            typeof(DSFloatingActionButton),
            32.0,
            BindingMode.OneWay,
            propertyChanged: delegate(BindableObject bindable, object oldValue, object newValue) 
                {
                    ((DSFloatingActionButton) bindable).ButtonImage.WidthRequest = (double) newValue;
                });
        
        public double ImageWidth
        {
            get => (double) GetValue(ImageWidthProperty);
            set => SetValue(ImageWidthProperty, value);
        }
        
        /// <summary>
        /// This colour fills the image container under the overlay, so the state tints appear as
        /// lighter shades of it.
        /// </summary>
        public static readonly BindableProperty ColorProperty = BindableProperty.Create(
            nameof(Color),
            typeof(Color),
            typeof(DSFloatingActionButton),
            DSConstants.WHITE_COLOR,
            BindingMode.OneWay,
            propertyChanged: delegate(BindableObject bindable, object oldValue, object newValue)
                {
                    ((DSFloatingActionButton) bindable).ButtonImageContainer.BackgroundColor = (Color) newValue;
                });
        
        public Color Color
        {
            get => (Color) GetValue(ColorProperty);
            set => SetValue(ColorProperty, value);
        }

        public static readonly BindableProperty ClickedCommandProperty = BindableProperty.Create(
            nameof(ClickedCommand),
            typeof(ICommand),
            typeof(DSFloatingActionButton),
            default(ICommand),
            BindingMode.OneWay,
            propertyChanged: delegate(BindableObject bindable, object oldValue, object newValue)
            {
                ((DSFloatingActionButton) bindable).ButtonClickableContainer.ClickedCommand = (ICommand) newValue;
            });

        public ICommand ClickedCommand
        {
            get => (ICommand) GetValue(ClickedCommandProperty);
            set => SetValue(ClickedCommandProperty, value);
        }
    }
}
