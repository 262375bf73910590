/*
 * Reusable row control that pairs an image with a text label and a separator line. Each bindable
 * property below copies its value onto a named child element that InitializeComponent builds from
 * the XAML, and does this in a propertyChanging callback. The CLR properties at the bottom wrap
 * SetValue and GetValue, so assigning one in code or through a binding runs the same callback.
 */
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace prinevio.Sources.Pages.Upload.Introduction.Component {
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class UploadIntroductionItem : StackLayout {
        public static readonly BindableProperty ImageSourceProperty = BindableProperty.Create(
            nameof(ImageSource),
            typeof(ImageSource),
            typeof(UploadIntroductionItem),
            null,
            BindingMode.OneWay,
            null,
            null,
            propertyChanging: (bindable, oldValue, newValue) =>
            {
                var view = (UploadIntroductionItem)bindable;
                // Uses newValue because a propertyChanging callback runs before the new value is
                // stored, so reading ImageSource here would still return the old source.
                view.ItemImage.Source = (ImageSource)newValue;
            });

        /// <summary>
        /// A value of -1.0 is the Xamarin.Forms value for no size request, so leaving this unset
        /// keeps the image at its natural height. The default is not pushed to ItemImage, because
        /// the callback fires only when a value changes.
        /// </summary>
        public static readonly BindableProperty HeightRequestImageProperty = BindableProperty.Create(
            nameof(HeightRequestImage),
            typeof(double),
            typeof(UploadIntroductionItem),
            -1.0,
            BindingMode.OneWay,
            null,
            null,
            propertyChanging: (bindable, oldValue, newValue) =>
            {
                var view = (UploadIntroductionItem)bindable;

                // If ItemImage does not exist yet, the new height is kept in the property but
                // never reaches the image.
                if (view.ItemImage != null)
                {
                    view.ItemImage.HeightRequest = (double)newValue;
                }
            });

        public static readonly BindableProperty WidthRequestImageProperty = BindableProperty.Create(
            nameof(WidthRequestImage),
            typeof(double),
            typeof(UploadIntroductionItem),
            -1.0,
            BindingMode.OneWay,
            null,
            null,
            propertyChanging: (bindable, oldValue, newValue) =>
            {
                var view = (UploadIntroductionItem)bindable;
                if (view.ItemImage != null)
                {
                    view.ItemImage.WidthRequest = (double)newValue;
                }
            });

        public static readonly BindableProperty TextProperty = BindableProperty.Create(
            nameof(Text),
            typeof(string),
            typeof(UploadIntroductionItem),
            "",
            BindingMode.OneWay,
            null,
            null,
            propertyChanging: (bindable, oldValue, newValue) =>
            {
                var view = (UploadIntroductionItem)bindable;
                view.ItemText.Text = (string)newValue;
            });

        public static readonly BindableProperty IsSeparatorVisibleProperty = BindableProperty.Create(
            nameof(IsSeparatorVisible),
            typeof(bool),
            typeof(UploadIntroductionItem),
            true,
            BindingMode.OneWay,
            null,
            null,
            propertyChanging: (bindable, oldValue, newValue) =>
            {
                var view = (UploadIntroductionItem)bindable;
                view.Separator.IsVisible = (bool)newValue;
            });

        /// <summary>
        /// InitializeComponent creates ItemImage, ItemText and Separator, which the callbacks above
        /// dereference. Property values therefore need to be set after it has run.
        /// </summary>
        public UploadIntroductionItem() {
            InitializeComponent();
        }

        public bool IsSeparatorVisible {
            set { SetValue(IsSeparatorVisibleProperty, value); }
            get { return (bool)GetValue(IsSeparatorVisibleProperty); }
        }

        public ImageSource ImageSource {
            set { SetValue(ImageSourceProperty, value); }
            get { return (ImageSource)GetValue(ImageSourceProperty); }
        }

        public double HeightRequestImage {
            set { SetValue(HeightRequestImageProperty, value); }
            get { return (double)GetValue(HeightRequestImageProperty); }
        }

        public double WidthRequestImage {
            set { SetValue(WidthRequestImageProperty, value); }
            get { return (double)GetValue(WidthRequestImageProperty); }
        }

        public string Text {
            set { SetValue(TextProperty, value); }
            get { return (string)GetValue(TextProperty); }
        }
    }
}
