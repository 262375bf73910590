/*
 * Builds a title label and a bottom border line in code and exposes their settings as bindable
 * properties. Each property's changed callback copies the new value onto the label or the border.
 * Because these callbacks run only when a value changes, the declared defaults are never pushed to
 * the controls. The controls keep their own initial values until a property is set to something
 * different. The label goes into the centre content through ContentViews, while the border is
 * added to the bar's own Children.
 */
using Xamarin.Forms;

namespace SeldeTo.Core.Component
{
    /// <summary>
    /// Navigation bar with a title label in the centre column, the back and right buttons of the
    /// bar content, and an optional border line under the bar.
    /// </summary>
    public class NavigationBar : InternalNavigationBarCustomTitleContent
    {
        private readonly Label _titleLabel;
        private readonly BoxView _bottomBorder;

        /// <summary>
        /// A null Title clears the label text only when it replaces a non-null title. The default
        /// null leaves the label as constructed.
        /// </summary>
        public static readonly BindableProperty TitleProperty =
            BindableProperty.Create(nameof(Title), typeof(string), typeof(NavigationBar), null,
                propertyChanged: (bindable, oldValue, newValue) => ((NavigationBar)bindable)._titleLabel.Text = (string)newValue);

        public static readonly BindableProperty TitleColorProperty =
            BindableProperty.Create(nameof(TitleColor), typeof(Color), typeof(NavigationBar), Color.Default,
                propertyChanged: (bindable, oldValue, newValue) => ((NavigationBar)bindable)._titleLabel.TextColor = (Color)newValue);

        public static readonly BindableProperty TitleFontFamilyProperty =
            BindableProperty.Create(nameof(TitleFontFamily), typeof(string), typeof(NavigationBar), null,
                propertyChanged: (bindable, oldValue, newValue) => ((NavigationBar)bindable)._titleLabel.FontFamily = (string)newValue);

        /// <summary>
        /// The default -1 never reaches the label unless the size is set to -1 again after another
        /// size.
        /// </summary>
        public static readonly BindableProperty TitleFontSizeProperty =
            BindableProperty.Create(nameof(TitleFontSize), typeof(double), typeof(NavigationBar), -1.0,
                propertyChanged: (bindable, oldValue, newValue) => ((NavigationBar)bindable)._titleLabel.FontSize = (double)newValue);

        /// <summary>
        /// -1 matches Label.MaxLines's own default, so the label and this property agree until one
        /// is set.
        /// </summary>
        public static readonly BindableProperty TitleMaxLinesProperty =
            BindableProperty.Create(nameof(TitleMaxLines), typeof(int), typeof(NavigationBar), -1,
                propertyChanged: (bindable, oldValue, newValue) => ((NavigationBar)bindable)._titleLabel.MaxLines = (int)newValue);

        /// <summary>
        /// WordWrap is also the Label default, so both sides start in step.
        /// </summary>
        public static readonly BindableProperty TitleLineBreakModeProperty =
            BindableProperty.Create(nameof(TitleLineBreakMode), typeof(LineBreakMode), typeof(NavigationBar), LineBreakMode.WordWrap,
                propertyChanged: (bindable, oldValue, newValue) => ((NavigationBar)bindable)._titleLabel.LineBreakMode = (LineBreakMode)newValue);

        /// <summary>
        /// Showing the line needs both IsBottomBorderVisible true and a positive
        /// BottomBorderHeightRequest, since the BoxView starts hidden with a zero height. For
        /// example, true with 1.0 gives a one-unit line.
        /// </summary>
        public static readonly BindableProperty IsBottomBorderVisibleProperty =
            BindableProperty.Create(nameof(IsBottomBorderVisible), typeof(bool), typeof(NavigationBar), false,
                propertyChanged: (bindable, oldValue, newValue) => ((NavigationBar)bindable)._bottomBorder.IsVisible = (bool)newValue);

        public static readonly BindableProperty BottomBorderHeightRequestProperty =
            BindableProperty.Create(nameof(BottomBorderHeightRequest), typeof(double), typeof(NavigationBar), 0.0,
                propertyChanged: (bindable, oldValue, newValue) => ((NavigationBar)bindable)._bottomBorder.HeightRequest = (double)newValue);

        /// <summary>
        /// Color.Default leaves the BoxView with its own default colour until another colour is
        /// set.
        /// </summary>
        public static readonly BindableProperty BottomBorderColorProperty =
            BindableProperty.Create(nameof(BottomBorderColor), typeof(Color), typeof(NavigationBar), Color.Default,
                propertyChanged: (bindable, oldValue, newValue) => ((NavigationBar)bindable)._bottomBorder.Color = (Color)newValue);

        public NavigationBar()
        {
            // Centred on both axes within the space the bar gives the centre content.
            _titleLabel = new Label
            {
                HorizontalTextAlignment = TextAlignment.Center,
                VerticalTextAlignment = TextAlignment.Center
            };
            // Added through ContentViews rather than Children, so it takes the centre place
            // between the bar's buttons.
            ContentViews.Add(_titleLabel);

            // Last child of the bar, so the line sits under the button row.
            _bottomBorder = new BoxView { IsVisible = false, HeightRequest = 0 };
            Children.Add(_bottomBorder);
        }

        /// <summary>
        /// Each CLR property below wraps GetValue and SetValue, so code setters and bindings both
        /// reach the changed callbacks above.
        /// </summary>
        public string Title
        {
            get { return (string)GetValue(TitleProperty); }
            set { SetValue(TitleProperty, value); }
        }

        public Color TitleColor
        {
            get { return (Color)GetValue(TitleColorProperty); }
            set { SetValue(TitleColorProperty, value); }
        }

        public string TitleFontFamily
        {
            get { return (string)GetValue(TitleFontFamilyProperty); }
            set { SetValue(TitleFontFamilyProperty, value); }
        }

        public double TitleFontSize
        {
            get { return (double)GetValue(TitleFontSizeProperty); }
            set { SetValue(TitleFontSizeProperty, value); }
        }

        public int TitleMaxLines
        {
            get { return (int)GetValue(TitleMaxLinesProperty); }
            set { SetValue(TitleMaxLinesProperty, value); }
        }

        public LineBreakMode TitleLineBreakMode
        {
            get { return (LineBreakMode)GetValue(TitleLineBreakModeProperty); }
            set { SetValue(TitleLineBreakModeProperty, value); }
        }

        public bool IsBottomBorderVisible
        {
            get { return (bool)GetValue(IsBottomBorderVisibleProperty); }
            set { SetValue(IsBottomBorderVisibleProperty, value); }
        }

        public double BottomBorderHeightRequest
        {
            get { return (double)GetValue(BottomBorderHeightRequestProperty); }
            set { SetValue(BottomBorderHeightRequestProperty, value); }
        }

        public Color BottomBorderColor
        {
            get { return (Color)GetValue(BottomBorderColorProperty); }
            set { SetValue(BottomBorderColorProperty, value); }
        }
    }
}
