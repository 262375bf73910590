/*
 * Shows a title and an icon supplied through two bindable properties, copying each new value into
 * MyText and MyIcon as the property changes. Both properties default to null and bind two-way
 * unless a binding says otherwise. The handlers are registered as changing callbacks, which run
 * before the stored value updates, so they read newValue rather than calling the getters.
 */
using Xamarin.Forms;

namespace prinevio.Sources.Pages.Compensation.CompensationSummary.Components
{
    public partial class CompensationStatusNoNeedContent
    {
        public static readonly BindableProperty TitleProperty = BindableProperty.Create(
            nameof(Title),
            typeof(string),
            typeof(CompensationStatusNoNeedContent),
            null,
            BindingMode.TwoWay,
            null,
            null,
            TitlePropertyChanging);

        public static readonly BindableProperty IconSourceProperty = BindableProperty.Create(
            nameof(IconSource),
            typeof(ImageSource),
            typeof(CompensationStatusNoNeedContent),
            null,
            BindingMode.TwoWay,
            null,
            null,
            IconSourcePropertyChanging);

        public CompensationStatusNoNeedContent()
        {
            // This must run before any Title or IconSource change, since both handlers write to
            // MyText and MyIcon.
            InitializeComponent();

        }

        public string Title
        {
            get => (string)GetValue(TitleProperty);
            set => SetValue(TitleProperty, value);
        }

        public ImageSource IconSource
        {
            get => (ImageSource)GetValue(IconSourceProperty);
            set => SetValue(IconSourceProperty, value);

        }

        private static void TitlePropertyChanging(BindableObject bindable, object oldValue, object newValue)
        {
            var content = (CompensationStatusNoNeedContent)bindable;
            // A null Title is passed through, leaving the label with no text.
            content.MyText.Text = (string)newValue;
            // The height request is cleared, so the label sizes to its wrapped text at its real
            // width, following each new Title.
            content.MyText.HeightRequest = -1;
        }

        private static void IconSourcePropertyChanging(BindableObject bindable, object oldValue, object newValue)
        {
            var content = (CompensationStatusNoNeedContent)bindable;
            // A null IconSource fails this pattern, so the previous icon stays shown rather than
            // being cleared.
            if (newValue is ImageSource source)
            {
                content.MyIcon.Source = source;
            }
        }
    }

}
