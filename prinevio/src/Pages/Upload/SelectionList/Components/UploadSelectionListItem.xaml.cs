/*
 * A Xamarin.Forms list row that shows an image, a title, a text, a separator and a close icon.
 * Each bindable property stores its value and, through its property-changed callback, copies the
 * new value onto a child element that the XAML part creates (ItemImage, ItemTitle, ItemText,
 * Separator, closeIcon). The CLR properties only wrap GetValue and SetValue, so bindings and code
 * setters take the same route. A callback runs only when the stored value changes, so the defaults
 * are never pushed to the children, which keep their XAML values until a different value is
 * assigned.
 */
using System.Windows.Input;
using Xamarin.Forms;

namespace prinevio.Sources.Pages.Upload.SelectionList.Components
{
    public partial class UploadSelectionListItem : StackLayout
    {
        /// <summary>
        /// The new source replaces the image outright; assigning null clears the image.
        /// </summary>
        public static readonly BindableProperty ImageSourceProperty = BindableProperty.Create("ImageSource", typeof(ImageSource), typeof(UploadSelectionListItem), null, BindingMode.OneWay, null, null, (bindable, oldValue, newValue) =>
        {
            var impl = (UploadSelectionListItem)bindable;
            impl.ItemImage.Source = (ImageSource)newValue;
        });

        /// <summary>
        /// The default of -1 is the Xamarin.Forms value for no explicit size request. The ItemImage
        /// null check means a change made before InitializeComponent has created the image is
        /// stored but not applied to it.
        /// </summary>
        public static readonly BindableProperty HeightRequestImageProperty = BindableProperty.Create("HeightRequestImage", typeof(double), typeof(UploadSelectionListItem), -1d, BindingMode.OneWay, null, null, (bindable, oldValue, newValue) =>
        {
            var impl = (UploadSelectionListItem)bindable;
            if (impl.ItemImage != null)
            {
                impl.ItemImage.HeightRequest = (double)newValue;
            }
        });

        /// <summary>
        /// Same rule as the height: -1 leaves the width unset, and nothing is applied while
        /// ItemImage is null.
        /// </summary>
        public static readonly BindableProperty WidthRequestImageProperty = BindableProperty.Create("WidthRequestImage", typeof(double), typeof(UploadSelectionListItem), -1d, BindingMode.OneWay, null, null, (bindable, oldValue, newValue) =>
        {
            var impl = (UploadSelectionListItem)bindable;
            if (impl.ItemImage != null)
            {
                impl.ItemImage.WidthRequest = (double)newValue;
            }
        });

        /// <summary>
        /// The default is an empty string; assigning null passes null straight to the label text.
        /// </summary>
        public static readonly BindableProperty TitleProperty = BindableProperty.Create("Title", typeof(string), typeof(UploadSelectionListItem), "", BindingMode.OneWay, null, null, (bindable, oldValue, newValue) =>
        {
            var impl = (UploadSelectionListItem)bindable;
            impl.ItemTitle.Text = (string)newValue;
        });

        public static readonly BindableProperty TextProperty = BindableProperty.Create("Text", typeof(string), typeof(UploadSelectionListItem), "", BindingMode.OneWay, null, null, (bindable, oldValue, newValue) =>
        {
            var impl = (UploadSelectionListItem)bindable;
            impl.ItemText.Text = (string)newValue;
        });

        /// <summary>
        /// Both visibility and enabled state follow the flag, so a hidden separator is also
        /// disabled. Because the default is true and callbacks fire only on change, setting true
        /// first does nothing; setting false then true hides and then restores it.
        /// </summary>
        public static readonly BindableProperty IsSeparatorVisibleProperty = BindableProperty.Create("IsSeparatorVisible", typeof(bool), typeof(UploadSelectionListItem), (object)true, BindingMode.OneWay, null, null, (bindable, oldValue, newValue) =>
        {
            var impl = (UploadSelectionListItem)bindable;
            impl.Separator.IsVisible = (bool)newValue;
            impl.Separator.IsEnabled = (bool)newValue;
        });

        /// <summary>
        /// Only visibility is toggled here; the command stays attached to the hidden icon.
        /// </summary>
        public static readonly BindableProperty IsCloseIconVisibleProperty = BindableProperty.Create("IsCloseIconVisible", typeof(bool), typeof(UploadSelectionListItem), (object)true, BindingMode.OneWay, null, null, (bindable, oldValue, newValue) =>
        {
            var impl = (UploadSelectionListItem)bindable;
            impl.closeIcon.IsVisible = (bool)newValue;
        });

        /// <summary>
        /// The command is forwarded to the close icon, so invoking the close icon runs it; the row
        /// itself has no tap handling of its own.
        /// </summary>
        public static readonly BindableProperty CommandProperty = BindableProperty.Create("Command", typeof(ICommand), typeof(UploadSelectionListItem), null, BindingMode.OneWay, null, null, (bindable, oldValue, newValue) =>
        {
            var impl = (UploadSelectionListItem)bindable;
            impl.closeIcon.Command = (ICommand)newValue;
        });

        public UploadSelectionListItem()
        {
            // Builds the named children from the XAML; the callbacks above that do not check for
            // null rely on this having run.
            InitializeComponent();
        }

        public bool IsSeparatorVisible
        {
            get { return (bool)GetValue(IsSeparatorVisibleProperty); }
            set { SetValue(IsSeparatorVisibleProperty, value); }
        }

        public bool IsCloseIconVisible
        {
            get { return (bool)GetValue(IsCloseIconVisibleProperty); }
            set { SetValue(IsCloseIconVisibleProperty, value); }
        }

        public ImageSource ImageSource
        {
            get { return (ImageSource)GetValue(ImageSourceProperty); }
            set { SetValue(ImageSourceProperty, value); }
        }

        public double HeightRequestImage
        {
            get { return (double)GetValue(HeightRequestImageProperty); }
            set { SetValue(HeightRequestImageProperty, value); }
        }

        public double WidthRequestImage
        {
            get { return (double)GetValue(WidthRequestImageProperty); }
            set { SetValue(WidthRequestImageProperty, value); }
        }

        public string Title
        {
            get { return (string)GetValue(TitleProperty); }
            set { SetValue(TitleProperty, value); }
        }

        public string Text
        {
            get { return (string)GetValue(TextProperty); }
            set { SetValue(TextProperty, value); }
        }

        public ICommand Command
        {
            get { return (ICommand)GetValue(CommandProperty); }
            set { SetValue(CommandProperty, value); }
        }
    }
}
