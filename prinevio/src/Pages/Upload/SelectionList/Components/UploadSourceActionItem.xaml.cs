/*
 * A reusable upload-source row whose bindable properties pass each new value straight into child
 * controls from its XAML layout: an image, a text label, and a gesture view that runs a command on
 * touch-up. The passing happens in propertyChanging callbacks, so a child gets the incoming value
 * before the property itself stores it. The CLR properties below only wrap GetValue and SetValue.
 */
using System.Windows.Input;

using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace prinevio.Sources.Pages.Upload.SelectionList.Components
{
    [XamlCompilation (XamlCompilationOptions.Compile)]
    public partial class UploadSourceActionItem
    {
        /// <summary>
        /// The default is null. The callback writes newValue to ItemImage.Source and assumes
        /// ItemImage already exists, which holds once InitializeComponent has run in the
        /// constructor.
        /// </summary>
        public static readonly BindableProperty ImageSourceProperty  = BindableProperty.Create ("ImageSource", typeof (global::Xamarin.Forms.ImageSource), typeof (UploadSourceActionItem), default,
                                                                                                 propertyChanging: (bindable, oldValue, newValue) => ((UploadSourceActionItem)bindable).ItemImage.Source = (global::Xamarin.Forms.ImageSource)newValue);

        /// <summary>
        /// The default of -1.0 is the Xamarin.Forms "no size requested" value, so the image keeps
        /// its natural height until this is set. If ItemImage is not yet created, the push is
        /// skipped, yet the value is still stored and readable.
        /// </summary>
        public static readonly BindableProperty HeightRequestImageProperty = BindableProperty.Create ("HeightRequestImage", typeof (double), typeof (UploadSourceActionItem), -1.0,
                                                                                                       propertyChanging: (bindable, oldValue, newValue) =>
                                                                                                                         {
                                                                                                                             var view = (UploadSourceActionItem)bindable;

                                                                                                                             if (view.ItemImage != null) view.ItemImage.HeightRequest = (double)newValue;
                                                                                                                         });

        /// <summary>
        /// This follows the same pattern as the height property, targeting ItemImage.WidthRequest.
        /// For example, setting WidthRequestImage to 24 sets the image's WidthRequest to 24.
        /// </summary>
        public static readonly BindableProperty WidthRequestImageProperty = BindableProperty.Create ("WidthRequestImage", typeof (double), typeof (UploadSourceActionItem), -1.0,
                                                                                                      propertyChanging: (bindable, oldValue, newValue) =>
                                                                                                                        {
                                                                                                                            var view = (UploadSourceActionItem)bindable;

                                                                                                                            if (view.ItemImage != null) view.ItemImage.WidthRequest = (double)newValue;
                                                                                                                        });

        /// <summary>
        /// The default is the empty string. Whatever is set, null included, is copied to
        /// ItemText.Text.
        /// </summary>
        public static readonly BindableProperty TextProperty         = BindableProperty.Create ("Text", typeof (string), typeof (UploadSourceActionItem), defaultValue: "",
                                                                                                 propertyChanging: (bindable, oldValue, newValue) => ((UploadSourceActionItem)bindable).ItemText.Text = (string)newValue);

        /// <summary>
        /// The command goes to GestureView.TouchUpCommand, so it runs on the gesture view's
        /// touch-up. The Command getter only returns the stored value.
        /// </summary>
        public static readonly BindableProperty CommandProperty      = BindableProperty.Create ("Command", typeof (ICommand), typeof (UploadSourceActionItem), default,
                                                                                                 propertyChanging: (bindable, oldValue, newValue) => ((UploadSourceActionItem)bindable).GestureView.TouchUpCommand = (ICommand)newValue);

        /// <summary>
        /// InitializeComponent creates the XAML children that the property callbacks above write
        /// into.
        /// </summary>
        public UploadSourceActionItem() { InitializeComponent (); }

        public ImageSource ImageSource
        {
            get { return (ImageSource)GetValue (ImageSourceProperty); }
            set { SetValue (ImageSourceProperty, value); }
        }

        public double HeightRequestImage
        {
            get => (double)GetValue (HeightRequestImageProperty);
            set => SetValue (HeightRequestImageProperty, value);
        }

        public double WidthRequestImage
        {
            get => (double)GetValue (WidthRequestImageProperty);
            set => SetValue (WidthRequestImageProperty, value);
        }

        public string Text
        {
            get { return (string)GetValue (TextProperty); }
            set { SetValue (TextProperty, value); }
        }

        public ICommand Command
        {
            get => (ICommand)GetValue (CommandProperty);
            set => SetValue (CommandProperty, value);
        }
    }
}
