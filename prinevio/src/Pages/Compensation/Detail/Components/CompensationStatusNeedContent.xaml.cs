/*
 * Shows a status row with an icon, a wrapping title, an optional help button and a separator. Each
 * bindable property's propertyChanging callback pushes the new value straight into a named child
 * from the XAML before the value is stored. On iOS, FixLabelHeight measures the title at the width
 * left beside the icon and help button and sets explicit heights on the title and icon columns. It
 * runs both when the title changes and when the control is given a size.
 */
using System;
using System.Windows.Input;
using prinevio.Sources.Pages.Constants;
using Xamarin.Forms;

namespace prinevio.Sources.Pages.Compensation.Detail.Components
{
    public partial class CompensationStatusNeedContent : StackLayout
    {
        /// <summary>
        /// The text goes into TitleText before the value is stored, and the row is then re-measured
        /// at the current size. Before the first layout the height is not positive, so the measure
        /// is skipped and OnSizeAllocated does it later.
        /// </summary>
        public static readonly BindableProperty TitleProperty = BindableProperty.Create(
            nameof(Title),
            typeof(string),
            typeof(CompensationStatusNeedContent),
            default(string),
            propertyChanging: (bindable, oldValue, newValue) =>
            {
                var instance = (CompensationStatusNeedContent)bindable;
                instance.TitleText.Text = (string)newValue;
                instance.FixLabelHeight(instance.Width, instance.Height);
            });

        public static readonly BindableProperty TitleStyleProperty = BindableProperty.Create(
            nameof(TitleStyle),
            typeof(Style),
            typeof(CompensationStatusNeedContent),
            StylesConstants.FIELD_TITLE,
            propertyChanging: (bindable, oldValue, newValue) =>
            {
                var instance = (CompensationStatusNeedContent)bindable;
                // A value that is not a Style, including null, falls back to FIELD_TITLE rather
                // than clearing the label's style.
                instance.TitleText.Style = newValue is Style style ? style : StylesConstants.FIELD_TITLE;
            });

        public static readonly BindableProperty IsVisibleSeparatorProperty = BindableProperty.Create(
            nameof(IsVisibleSeparator),
            typeof(bool),
            typeof(CompensationStatusNeedContent),
            true,
            propertyChanging: (bindable, oldValue, newValue) =>
            {
                ((CompensationStatusNeedContent)bindable).Separator.IsVisible = (bool)newValue;
            });

        public static readonly BindableProperty IconSourceProperty = BindableProperty.Create(
            nameof(IconSource),
            typeof(ImageSource),
            typeof(CompensationStatusNeedContent),
            default(ImageSource),
            propertyChanging: (bindable, oldValue, newValue) =>
            {
                var instance = (CompensationStatusNeedContent)bindable;
                // A null source is ignored, so the icon already shown stays in place.
                if ((ImageSource)newValue != null)
                {
                    instance.TitleIcon.Source = (ImageSource)newValue;
                }
            });

        public static readonly BindableProperty HelpCommandProperty = BindableProperty.Create(
            nameof(HelpCommand),
            typeof(ICommand),
            typeof(CompensationStatusNeedContent),
            default(ICommand),
            propertyChanging: (bindable, oldValue, newValue) =>
            {
                var instance = (CompensationStatusNeedContent)bindable;
                instance.HelpButton.Command = (ICommand)newValue;
                // The help button is shown only when a command is present.
                instance.HelpButton.IsVisible = (ICommand)newValue != null;
                // With a help button the title row has no padding. Without one it gets 10 at the
                // top and bottom.
                instance.TitleContent.Padding = newValue != null
                    ? new Thickness(0, 0, 0, 0)
                    : new Thickness(0, 10, 0, 10);
            });

        public string Title
        {
            get => (string)GetValue(TitleProperty);
            set => SetValue(TitleProperty, value);
        }

        public Style TitleStyle
        {
            get => (Style)GetValue(TitleStyleProperty);
            set => SetValue(TitleStyleProperty, value);
        }

        public bool IsVisibleSeparator
        {
            get => (bool)GetValue(IsVisibleSeparatorProperty);
            set => SetValue(IsVisibleSeparatorProperty, value);
        }

        public ICommand HelpCommand
        {
            get => (ICommand)GetValue(HelpCommandProperty);
            set => SetValue(HelpCommandProperty, value);
        }

        public ImageSource IconSource
        {
            get => (ImageSource)GetValue(IconSourceProperty);
            set => SetValue(IconSourceProperty, value);
        }

        public CompensationStatusNeedContent()
        {
            InitializeComponent();
        }

        protected override void OnSizeAllocated(double width, double height)
        {
            // The height requests are set before the base pass lays out the children, so that pass
            // uses them.
            FixLabelHeight(width, height);
            base.OnSizeAllocated(width, height);
        }

        private void FixLabelHeight(double width, double height)
        {
            // This runs only on iOS and only once a positive height is known. On other platforms
            // the layout sizes the label by itself.
            if (height > 0 && Xamarin.Forms.Device.RuntimePlatform == Device.iOS)
            {
                // This is the width left for the label. For example, a width of 375 with no side
                // padding, spacing 8, a 30-wide icon and a 30-wide help button gives 375 - 16 - 30
                // - 30 = 299.
                double labelWidth = width - TitleContent.Padding.Left - TitleContent.Padding.Right
                                         - (TitleContent.Spacing * 2)
                                         - TitleIcon.WidthRequest - HelpButton.WidthRequest;
                // Measuring with unbounded height returns the height of the text wrapped at that
                // width.
                SizeRequest sizeRequest = TitleText.Measure(labelWidth, double.PositiveInfinity);
                TitleText.HeightRequest = sizeRequest.Request.Height;
                TitleLayout.HeightRequest = sizeRequest.Request.Height;
                // The icon column is kept at least 30 high, even when a one-line title is shorter
                // than that.
                IconLayout.HeightRequest = Math.Max(sizeRequest.Request.Height, 30);
            }
        }

    }
}
