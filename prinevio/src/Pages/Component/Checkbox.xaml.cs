/*
 * Label-and-image checkbox: the image file follows IsSelected through OnPropertyChanged, Text is
 * copied into the inner Label, and the accessibility name adds the selection state to the text. A
 * small reflection helper sets a named field on an object.
 */
using System.Reflection;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using NormeZo.CrossDevice;
using NormeZo.CrossDevice.Info.Extensions;

namespace prinevio.Sources.Pages.Component
{
    public static class ReflectionHelpers
    {
        /// <summary>
        /// Searches only fields declared on the compile-time type T, not inherited ones; if none
        /// matches, GetDeclaredField returns null and the SetValue call throws.
        /// </summary>
        public static void SetPrivateField<T>(T item, string fieldName, object value)
        {
            typeof(T).GetTypeInfo().GetDeclaredField(fieldName).SetValue(item, value);
        }
    }

    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class Checkbox
    {
        /// <summary>
        /// Fraction of the label's line height used to shift the image down: with a line height of
        /// 20, that is 1 unit on iOS and 3 elsewhere.
        /// </summary>
        private static readonly double CAP_HEIGHT_LINE_HEIGHT_RATIO =
            CrossDeviceService.DeviceInfo.IsIosPlatform() ? 0.05 : 0.15;

        public Checkbox()
        {
            InitializeComponent();
            // Sets the first image, because OnPropertyChanged redraws only when IsSelected changes
            // later.
            UpdateCheckBoxImage();
            CheckboxImage.TranslateTo(0, Label.LineHeight * CAP_HEIGHT_LINE_HEIGHT_RATIO, 250);
                
        }

        public static readonly BindableProperty TextProperty = BindableProperty.Create(
            nameof(Text),
            typeof(string),
            typeof(Checkbox),
            null,
            BindingMode.TwoWay,
            null,
            (bindable, oldValue, newValue) => ((Checkbox)bindable).Label.Text = (string)newValue,
            null,
            null,
            null);

        public string Text
        {
            get => (string)GetValue(TextProperty);
            set => SetValue(TextProperty, value);
        }

        protected override void OnPropertyChanged(string propertyName = null)
        {
            base.OnPropertyChanged(propertyName);

            if (propertyName == nameof(IsSelected))
            {
                UpdateCheckBoxImage();
            }
        }

        void UpdateCheckBoxImage()
        {
            CheckboxImage.Source = IsSelected ? "default_checkbox_selected.png" : "default_checkbox.png";
        }

        public override string FullAccessibilityName
        {
            get
            {
                // Blank or whitespace text gives null, not a name made only of the state suffix.
                if (string.IsNullOrWhiteSpace(Text)) return null;

                var text = Text;

                if (IsSelected)
                {
                    text += ", sélectionné";
                }
                else
                {
                    text += ", non sélectionné";
                }

                return text;
            }
        }
    }
}
