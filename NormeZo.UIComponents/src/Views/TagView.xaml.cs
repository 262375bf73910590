/*
 * TagView is a XAML-backed content view whose three bindable properties forward their values into
 * its visuals: BackColor to the view's own BackgroundColor, and TextColor and Text to the Label
 * declared in its XAML. Forwarding happens only in the change callbacks, so until a property is
 * set to a value that differs from its default, the XAML's own values stay in effect.
 */
using NormeZo.UIComponents.Views.ContentViews;
using NormeZo.UIComponents.Views.Labels;
using Xamarin.Forms;

namespace NormeZo.UIComponents.Views
{
    public partial class TagView : UIContentView
    {
        /// <summary>
        /// A separate property from BackgroundColor: each change is copied onto it, but setting
        /// BackgroundColor directly does not update BackColor.
        /// </summary>
        public static readonly BindableProperty BackColorProperty =
           BindableProperty.Create(
               nameof(BackColor),
               typeof(Color),
               typeof(TagView),
               default(Color),
               propertyChanged: (bindable, oldValue, newValue) => ((TagView)bindable).BackgroundColor = (Color)newValue);

        public Color BackColor
        {
            get { return (Color)GetValue(BackColorProperty); }
            set { SetValue(BackColorProperty, value); }
        }

        public static readonly BindableProperty TextColorProperty =
            BindableProperty.Create(
                nameof(TextColor),
                typeof(Color),
                typeof(TagView),
                default(Color),
                propertyChanged: (bindable, oldValue, newValue) => ((TagView)bindable).Label.TextColor = (Color)newValue);

        public Color TextColor
        {
            get { return (Color)GetValue(TextColorProperty); }
            set { SetValue(TextColorProperty, value); }
        }

        public static readonly BindableProperty TextProperty =
            BindableProperty.Create(
                nameof(Text),
                typeof(string),
                typeof(TagView),
                null,
                propertyChanged: (bindable, oldValue, newValue) => ((TagView)bindable).Label.Text = (string)newValue);

        public string Text
        {
            get { return (string)GetValue(TextProperty); }
            set { SetValue(TextProperty, value); }
        }

        /// <summary>
        /// InitializeComponent loads the XAML and creates Label, which the TextColor and Text
        /// callbacks use.
        /// </summary>
        public TagView()
        {
            InitializeComponent();
        }
    }
}
