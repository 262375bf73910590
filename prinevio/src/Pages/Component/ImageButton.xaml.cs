/*
 * Clickable view that shows NormalIconSource and swaps to PressedIconSource while pressed. Setting
 * either source, or a change of IsPressed, reruns UpdateIconSource, so the image follows both the
 * bindings and the press state.
 */
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace prinevio.Sources.Pages.Component
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class ImageButton : NormeZo.UIComponents.Views.ContentViews.ClickableContentView
    {
        public ImageButton()
        {
            InitializeComponent();
        }

        public static readonly BindableProperty NormalIconSourceProperty = BindableProperty.Create(
            nameof(NormalIconSource),
            typeof(ImageSource),
            typeof(ImageButton),
            default(ImageSource),
            BindingMode.OneWay,
            propertyChanged: (bindable, oldValue, newValue) => ((ImageButton)bindable).UpdateIconSource());


        public ImageSource NormalIconSource
        {
            get => (ImageSource)GetValue(NormalIconSourceProperty);
            set => SetValue(NormalIconSourceProperty, value);
        }
        
        public static readonly BindableProperty PressedIconSourceProperty = BindableProperty.Create(
            nameof(PressedIconSource),
            typeof(ImageSource),
            typeof(ImageButton),
            default(ImageSource),
            BindingMode.OneWay,
            propertyChanged: (bindable, oldValue, newValue) => ((ImageButton)bindable).UpdateIconSource());


        public ImageSource PressedIconSource
        {
            get => (ImageSource)GetValue(PressedIconSourceProperty);
            set => SetValue(PressedIconSourceProperty, value);
        }

        protected override void OnPropertyChanged(string propertyName = null)
        {
            base.OnPropertyChanged(propertyName);

            // IsPressed is inherited from the base view, so its change notifications are caught
            // here to switch the icon.
            if (propertyName == nameof(IsPressed))
                UpdateIconSource();
        }

        private void UpdateIconSource()
        {
            // With no pressed icon set, the normal icon stays shown while pressed: a null
            // PressedIconSource falls back to NormalIconSource.
            if (IsPressed)
                ImageView.Source = PressedIconSource ?? NormalIconSource;
            else
                ImageView.Source = NormalIconSource;
        }
    }
}
