/*
 * A Xamarin.Forms StackLayout row that shows a title label, an optional icon, an optional help
 * button and a separator, all set through bindable properties. Each property's propertyChanging
 * callback writes the new value straight into a named child view from the XAML, so
 * InitializeComponent must have run before any value arrives. On iOS, both a title change and each
 * size allocation re-measure the title label and give it and its surrounding layouts explicit
 * heights.
 */
using System;
using System.Windows.Input;
using Xamarin.Forms;
using prinevio.Sources.Pages.Constants;

namespace prinevio.Sources.Pages.Compensation.CompensationSummary.Components
{
    public partial class CompensationStatusNeedContent : StackLayout
    {
        public static readonly BindableProperty TitleProperty = BindableProperty.Create
        (
            nameof(Title),
            typeof(string),
            typeof(CompensationStatusNeedContent),
            null,
            propertyChanging: (bindable, oldValue, newValue) =>
            {
                var control = (CompensationStatusNeedContent)bindable;
                control.TitleText.Text = (string)newValue;
                // Uses the control's current size, so before the first layout pass the height is
                // not positive, nothing is measured, and OnSizeAllocated does the sizing later.
                control.FixLabelHeight(control.Width, control.Height);
            }
        );

        public static readonly BindableProperty TitleStyleProperty = BindableProperty.Create
        (
            nameof(TitleStyle),
            typeof(Style),
            typeof(CompensationStatusNeedContent),
            StylesConstants.FIELD_TITLE,
            propertyChanging: (bindable, oldValue, newValue) =>
            {
                var control = (CompensationStatusNeedContent)bindable;
                // A null style falls back to the default field title style instead of clearing the
                // label's style.
                control.TitleText.Style = newValue == null ? StylesConstants.FIELD_TITLE : (Style)newValue;
            }
        );

        public static readonly BindableProperty IsVisibleSeparatorProperty = BindableProperty.Create
        (
            nameof(IsVisibleSeparator),
            typeof(bool),
            typeof(CompensationStatusNeedContent),
            true,
            propertyChanging: (bindable, oldValue, newValue) =>
            {
                var control = (CompensationStatusNeedContent)bindable;
                control.Separator.IsVisible = (bool)newValue;
            }
        );

        public static readonly BindableProperty IconSourceProperty = BindableProperty.Create
        (
            nameof(IconSource),
            typeof(ImageSource),
            typeof(CompensationStatusNeedContent),
            null,
            propertyChanging: (bindable, oldValue, newValue) =>
            {
                var control = (CompensationStatusNeedContent)bindable;
                // A null source is ignored, so the previously shown image stays in place.
                if(newValue != null)
                {
                    control.TitleIcon.Source = (ImageSource)newValue;
                }
            }
        );

        public static readonly BindableProperty HelpCommandProperty = BindableProperty.Create
        (
            nameof(HelpCommand),
            typeof(ICommand),
            typeof(CompensationStatusNeedContent),
            null,
            propertyChanging: (bindable, oldValue, newValue) =>
            {
                var control = (CompensationStatusNeedContent)bindable;
                control.HelpButton.Command = (ICommand)newValue;
                control.HelpButton.IsVisible = (ICommand)newValue != null;
                // With no command the button is hidden and the title row gets 10 units of vertical
                // padding in its place. Left and right padding stay 0 in both cases.
                control.TitleContent.Padding = newValue != null ? new Thickness(0) : new Thickness(0, 10);
            }
        );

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
            InitializeComponent ();
        }

        protected override void OnSizeAllocated(double width, double height)
        {
            // Heights are fixed from the newly allocated size before the base layout runs.
            FixLabelHeight(width, height);
            base.OnSizeAllocated(width, height);
        }

        private void FixLabelHeight(double width, double height)
        {
            // Only iOS, and only once a real height exists. Other platforms keep the label's
            // natural sizing.
            if(height > 0 && Device.RuntimePlatform == Device.iOS)
            {
                // Width left for the label after padding, the two spacings between three children,
                // the icon and the help button. For example, width 300, spacing 5, icon 24 and
                // button 32 give 300 - 0 - 0 - 10 - 24 - 32 = 234.
                var maxLabelWidth = width - TitleContent.Padding.Left - TitleContent.Padding.Right - TitleContent.Spacing * 2 - TitleIcon.WidthRequest - HelpButton.WidthRequest;
                // Unbounded height lets the label wrap freely within the width and report its full
                // wrapped height.
                var sizeRequest = TitleText.Measure(maxLabelWidth, double.PositiveInfinity);
                TitleText.HeightRequest = sizeRequest.Request.Height;
                TitleLayout.HeightRequest = sizeRequest.Request.Height;
                // The icon area stays at least 30 tall even when the title is a single short line.
                IconLayout.HeightRequest = Math.Max(sizeRequest.Request.Height,30);
            }
        }
    }
}
