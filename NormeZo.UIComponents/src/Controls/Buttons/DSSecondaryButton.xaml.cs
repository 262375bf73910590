/*
 * Implements a secondary design-system button whose bindable properties push their values into
 * child views declared in XAML: a main text label, an optional sub text label, and left and right
 * icon images inside containers. Each property's change callback forwards the new value to a
 * private update method. The methods that change what is visible then call UpdateStyle, which
 * derives height, padding, column spacing, text alignment and centering from which icon containers
 * are showing. UpdateTextMaxLines and UpdateAccessibilityName are re-run when the sub text
 * changes, and the accessibility name also when the main text changes, since both read the current
 * text state.
 */
using System.Linq;

using Xamarin.Forms;
using Xamarin.Forms.Xaml;

using NormeZo.UIComponents.Extensions;
using NormeZo.UIComponents.DesignSystem.Styles;
using NormeZo.UIComponents.Controls.Buttons.Internals;
using NormeZo.UIComponents.Utils;

namespace NormeZo.UIComponents.Controls.Buttons
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class DSSecondaryButton : DSButton
    {
        #region Constants

        /// <summary>
        /// Factor applied to the main text color's alpha to get the sub text color; a fully opaque
        /// text color (alpha 1.0) gives sub text with alpha 0.8.
        /// </summary>
        private const double SUBTEXT_ALPHA = 0.8;

        #endregion

        #region Properties

        /// <summary>
        /// When true, UpdateStyle shrinks the grid to its content and centers it instead of
        /// stretching it across the button.
        /// </summary>
        public bool IsCentered
        {
            get { return (bool)GetValue(IsCenteredProperty); }
            set { SetValue(IsCenteredProperty, value); }
        }

        /// <summary>
        /// Line limit for the main label; it takes effect only while sub text is shown or
        /// ForceTextMaxLines is true, and its default is 0.
        /// </summary>
        public int TextMaxLines
        {
            get { return (int)GetValue(TextMaxLinesProperty); }
            set { SetValue(TextMaxLinesProperty, value); }
        }

        /// <summary>
        /// Applies TextMaxLines with tail truncation even when there is no sub text.
        /// </summary>
        public bool ForceTextMaxLines
        {
            get { return (bool)GetValue(ForceTextMaxLinesProperty); }
            set { SetValue(ForceTextMaxLinesProperty, value); }
        }

        /// <summary>
        /// A null or empty value hides the sub text label.
        /// </summary>
        public string SubText
        {
            get { return (string)GetValue(SubTextProperty); }
            set { SetValue(SubTextProperty, value); }
        }

        /// <summary>
        /// Applied through UpdateSubTextColor; a later main text color change replaces it with the
        /// faded main color.
        /// </summary>
        public Color SubTextColor
        {
            get { return (Color)GetValue(SubTextColorProperty); }
            set { SetValue(SubTextColorProperty, value); }
        }

        public int SubTextMaxLines
        {
            get { return (int)GetValue(SubTextMaxLinesProperty); }
            set { SetValue(SubTextMaxLinesProperty, value); }
        }

        /// <summary>
        /// A null source hides the left icon container, which in turn changes the layout through
        /// UpdateStyle.
        /// </summary>
        public ImageSource LeftIconSource
        {
            get { return (ImageSource)GetValue(LeftIconSourceProperty); }
            set { SetValue(LeftIconSourceProperty, value); }
        }

        public double LeftIconHeight
        {
            get { return (double)GetValue(LeftIconHeightProperty); }
            set { SetValue(LeftIconHeightProperty, value); }
        }

        public double LeftIconWidth
        {
            get { return (double)GetValue(LeftIconWidthProperty); }
            set { SetValue(LeftIconWidthProperty, value); }
        }

        public ImageSource LeftIconErrorPlaceholder
        {
            get { return (ImageSource)GetValue(LeftIconErrorPlaceholderProperty); }
            set { SetValue(LeftIconErrorPlaceholderProperty, value); }
        }

        public ImageSource LeftIconLoadingPlaceholder
        {
            get { return (ImageSource)GetValue(LeftIconLoadingPlaceholderProperty); }
            set { SetValue(LeftIconLoadingPlaceholderProperty, value); }
        }

        /// <summary>
        /// A null source hides the right icon container; ButtonType can also replace the image
        /// without changing this property.
        /// </summary>
        public ImageSource RightIconSource
        {
            get { return (ImageSource)GetValue(RightIconSourceProperty); }
            set { SetValue(RightIconSourceProperty, value); }
        }

        public double RightIconHeight
        {
            get { return (double)GetValue(RightIconHeightProperty); }
            set { SetValue(RightIconHeightProperty, value); }
        }

        public double RightIconWidth
        {
            get { return (double)GetValue(RightIconWidthProperty); }
            set { SetValue(RightIconWidthProperty, value); }
        }

        /// <summary>
        /// Shows or hides the right icon container independently of whether a source is set.
        /// </summary>
        public bool IsRightIconVisible
        {
            get { return (bool)GetValue(IsRightIconVisibleProperty); }
            set { SetValue(IsRightIconVisibleProperty, value); }
        }

        /// <summary>
        /// Selects a built-in right icon; see UpdateType.
        /// </summary>
        public ButtonType ButtonType
        {
            get { return (ButtonType)GetValue(ButtonTypeProperty); }
            set { SetValue(ButtonTypeProperty, value); }
        }

        #endregion

        #region Bindable Properties

        /// <summary>
        /// Re-applies the layout so the grid's horizontal options and center column width follow
        /// the new flag.
        /// </summary>
        public static readonly BindableProperty IsCenteredProperty =
            BindableProperty.Create(nameof(IsCentered), typeof(bool), typeof(DSSecondaryButton), false,
                                    propertyChanged: (bindable, oldValue, newValue) =>
            {
                var control = bindable as DSSecondaryButton;
                control.IsCentered = (bool)newValue;
                control.UpdateStyle();
            });

        /// <summary>
        /// Both line-limit properties funnel into UpdateTextMaxLines, which combines them with sub
        /// text visibility.
        /// </summary>
        public static readonly BindableProperty TextMaxLinesProperty =
            BindableProperty.Create(nameof(TextMaxLines), typeof(int), typeof(DSSecondaryButton), 0,
                                    propertyChanged: (bindable, oldValue, newValue) =>
            {
                var control = bindable as DSSecondaryButton;
                control.TextMaxLines = (int)newValue;
                control.UpdateTextMaxLines();
            });

        public static readonly BindableProperty ForceTextMaxLinesProperty =
            BindableProperty.Create(nameof(ForceTextMaxLines), typeof(bool), typeof(DSSecondaryButton), false,
                                    propertyChanged: (bindable, oldValue, newValue) =>
            {
                var control = bindable as DSSecondaryButton;
                control.ForceTextMaxLines = (bool)newValue;
                control.UpdateTextMaxLines();
            });

        public static readonly BindableProperty SubTextProperty =
            BindableProperty.Create(nameof(SubText), typeof(string), typeof(DSSecondaryButton), null,
                                    propertyChanged: (bindable, oldValue, newValue) =>
            {
                var control = bindable as DSSecondaryButton;
                control.UpdateSubText((string)newValue);
            });

        public static readonly BindableProperty SubTextColorProperty =
            BindableProperty.Create(nameof(SubTextColor), typeof(Color), typeof(DSSecondaryButton), default(Color),
                                    propertyChanged: (bindable, oldValue, newValue) =>
            {
                var control = bindable as DSSecondaryButton;
                control.UpdateSubTextColor((Color)newValue);
            });

        public static readonly BindableProperty SubTextMaxLinesProperty =
            BindableProperty.Create(nameof(SubTextMaxLines), typeof(int), typeof(DSSecondaryButton), 1,
                                    propertyChanged: (bindable, oldValue, newValue) =>
            {
                var control = bindable as DSSecondaryButton;
                control.UpdateSubTextMaxLines((int)newValue);
            });

        public static readonly BindableProperty LeftIconSourceProperty =
            BindableProperty.Create(nameof(LeftIconSource), typeof(ImageSource), typeof(DSSecondaryButton), null,
                                    propertyChanged: (bindable, oldValue, newValue) =>
            {
                var control = bindable as DSSecondaryButton;
                control.UpdateLeftIconSource((ImageSource)newValue);
            });

        /// <summary>
        /// Both left icon dimensions default to 32; the constructor applies these defaults itself
        /// because the change callbacks do not fire for them.
        /// </summary>
        public static readonly BindableProperty LeftIconHeightProperty =
            BindableProperty.Create(nameof(LeftIconHeight), typeof(double), typeof(DSSecondaryButton), 32.0,
                                    propertyChanged: (bindable, oldValue, newValue) =>
            {
                var control = bindable as DSSecondaryButton;
                control.UpdateLeftIconHeight((double)newValue);
            });

        public static readonly BindableProperty LeftIconWidthProperty =
            BindableProperty.Create(nameof(LeftIconWidth), typeof(double), typeof(DSSecondaryButton), 32.0,
                                    propertyChanged: (bindable, oldValue, newValue) =>
            {
                var control = bindable as DSSecondaryButton;
                control.UpdateLeftIconWidth((double)newValue);
            });

        public static readonly BindableProperty LeftIconErrorPlaceholderProperty =
            BindableProperty.Create(nameof(LeftIconErrorPlaceholder), typeof(ImageSource), typeof(DSSecondaryButton), null,
                                    propertyChanged: (bindable, oldValue, newValue) =>
            {
                var control = bindable as DSSecondaryButton;
                control.UpdateLeftIconErrorPlaceholder((ImageSource)newValue);
            });

        public static readonly BindableProperty LeftIconLoadingPlaceholderProperty =
            BindableProperty.Create(nameof(LeftIconLoadingPlaceholder), typeof(ImageSource), typeof(DSSecondaryButton), null,
                                    propertyChanged: (bindable, oldValue, newValue) =>
            {
                var control = bindable as DSSecondaryButton;
                control.UpdateLeftIconLoadingPlaceholder((ImageSource)newValue);
            });

        public static readonly BindableProperty RightIconSourceProperty =
            BindableProperty.Create(nameof(RightIconSource), typeof(ImageSource), typeof(DSSecondaryButton), null,
                                    propertyChanged: (bindable, oldValue, newValue) =>
            {
                var control = bindable as DSSecondaryButton;
                control.UpdateRightIconSource((ImageSource)newValue);
            });

        /// <summary>
        /// Right icon dimensions default to 24 and are written to the image directly in the
        /// callback rather than through a helper.
        /// </summary>
        public static readonly BindableProperty RightIconHeightProperty =
            BindableProperty.Create(nameof(RightIconHeight), typeof(double), typeof(DSSecondaryButton), 24.0,
                                    propertyChanged: (bindable, oldValue, newValue) =>
            {
                var control = bindable as DSSecondaryButton;
                control.RightIconImage.HeightRequest = (double)newValue;
            });

        public static readonly BindableProperty RightIconWidthProperty =
            BindableProperty.Create(nameof(RightIconWidth), typeof(double), typeof(DSSecondaryButton), 24.0,
                                    propertyChanged: (bindable, oldValue, newValue) =>
            {
                var control = bindable as DSSecondaryButton;
                control.RightIconImage.WidthRequest = (double)newValue;
            });

        public static readonly BindableProperty IsRightIconVisibleProperty =
            BindableProperty.Create(nameof(IsRightIconVisible), typeof(bool), typeof(DSSecondaryButton), false,
                                    propertyChanged: (bindable, oldValue, newValue) =>
            {
                var control = bindable as DSSecondaryButton;
                control.UpdateRightIconIsVisible((bool)newValue);
            });

        /// <summary>
        /// Defaults to None; the callback sets the right icon for the built-in types.
        /// </summary>
        public static readonly BindableProperty ButtonTypeProperty =
            BindableProperty.Create(nameof(ButtonType), typeof(ButtonType), typeof(DSSecondaryButton), ButtonType.None,
                                    propertyChanged: (bindable, oldValue, newValue) =>
                                    {
                                        var control = bindable as DSSecondaryButton;
                                        control.UpdateType((ButtonType)newValue);
                                    });

        #endregion

        /// <summary>
        /// Because Xamarin.Forms does not call propertyChanged for a property's default value, the
        /// constructor copies the defaults into the child views after the XAML tree exists.
        /// </summary>
        public DSSecondaryButton()
		{
			// Must run first: every later step touches views created from the XAML.
			InitializeComponent();

            // Seeds TextColor from the color the label was given in XAML so the property matches
            // what is drawn.
            TextColor = TextLabel.TextColor;
            // Sub text starts as the main color at 80% alpha, passed through the enabled-state
            // adjustment in UpdateSubTextColor.
            UpdateSubTextColor(TextColor.MultiplyAlpha(SUBTEXT_ALPHA));

            LeftIconImage.HeightRequest = LeftIconHeight;
            LeftIconImage.WidthRequest = LeftIconWidth;
            RightIconImage.HeightRequest = RightIconHeight;
            RightIconImage.WidthRequest = RightIconWidth;
        }

        #region Event Handlers

        /// <summary>
        /// Overrides the base hook to mirror the text into the label and keep the accessibility
        /// name in step.
        /// </summary>
        protected override void UpdateText(string newValue)
        {
            base.UpdateText(newValue);

            TextLabel.Text = newValue;

            UpdateAccessibilityName();
        }

        /// <summary>
        /// Applies the enabled-adjusted color to the main label and re-derives the sub text color
        /// from it.
        /// </summary>
        protected override void UpdateTextColor(Color newValue)
        {
            base.UpdateTextColor(newValue);

            var color = newValue.GetColorForIsEnabled(IsEnabled);

            TextLabel.TextColor = color;
            // Reads the TextColor property rather than the adjusted color, so UpdateSubTextColor
            // applies the enabled adjustment only once; any SubTextColor set before is replaced.
            UpdateSubTextColor(TextColor.MultiplyAlpha(SUBTEXT_ALPHA));
        }

        /// <summary>
        /// Visibility is set before UpdateTextMaxLines because that method reads
        /// SubTextLabel.IsVisible to choose the main label's limits.
        /// </summary>
        private void UpdateSubText(string newValue)
        {
            SubTextLabel.Text = newValue;

            // Both null and "" hide the label; a single space still shows it.
            var visible = !string.IsNullOrEmpty(newValue);
            SubTextLabel.IsVisible = visible;

            UpdateTextMaxLines();
            UpdateAccessibilityName();
        }

        /// <summary>
        /// Every sub text color, whether from SubTextColor or derived from the main color, passes
        /// through the same enabled-state adjustment.
        /// </summary>
        private void UpdateSubTextColor(Color newValue)
        {
            SubTextLabel.TextColor = newValue.GetColorForIsEnabled(IsEnabled);
        }

        private void UpdateSubTextMaxLines(int newValue)
        {
            SubTextLabel.MaxLines = newValue;
        }

        /// <summary>
        /// Visibility is set before UpdateStyle because the layout is derived from the containers'
        /// IsVisible values.
        /// </summary>
        private void UpdateLeftIconSource(ImageSource newValue)
        {
            LeftIconImage.Source = newValue;
            LeftIconContainer.IsVisible = (newValue != null);

            UpdateStyle();
        }

        private void UpdateLeftIconHeight(double newValue)
        {
            LeftIconImage.HeightRequest = newValue;
        }

        private void UpdateLeftIconWidth(double newValue)
        {
            LeftIconImage.WidthRequest = newValue;
        }

        private void UpdateLeftIconErrorPlaceholder(ImageSource newValue)
        {
            LeftIconImage.ErrorPlaceholder = newValue;
        }

        private void UpdateLeftIconLoadingPlaceholder(ImageSource newValue)
        {
            LeftIconImage.LoadingPlaceholder = newValue;
        }

        /// <summary>
        /// Same pattern as the left icon: a null source hides the container, then the layout is
        /// recomputed.
        /// </summary>
        private void UpdateRightIconSource(ImageSource newValue)
        {
            RightIconImage.Source = newValue;
            RightIconContainer.IsVisible = (newValue != null);

            UpdateStyle();
        }

        /// <summary>
        /// Visibility here comes only from the flag, so the container can be shown with no source
        /// set.
        /// </summary>
        private void UpdateRightIconIsVisible(bool newValue)
        {
            RightIconContainer.IsVisible = newValue;

            UpdateStyle();
        }

        /// <summary>
        /// Maps a ButtonType to a shared SVG on the right icon. The three icon types write
        /// RightIconImage.Source directly, so RightIconSource keeps its old value, and then show
        /// the container. None hides the container but leaves the image source in place, and any
        /// other value changes nothing.
        /// </summary>
        private void UpdateType(ButtonType newValue)
        {
            switch (newValue)
            {
                case ButtonType.Arrow:
                    RightIconImage.Source = SharedSvgResourceUtils.GetSharedSvgResourcePath("right_arrow");
                    UpdateRightIconIsVisible(true);
                    return;
                case ButtonType.Download:
                    RightIconImage.Source = SharedSvgResourceUtils.GetSharedSvgResourcePath("download_arrow");
                    UpdateRightIconIsVisible(true);
                    return;
                case ButtonType.ExternalLink:
                    RightIconImage.Source = SharedSvgResourceUtils.GetSharedSvgResourcePath("external_link");
                    UpdateRightIconIsVisible(true);
                    return;
                case ButtonType.None:
                    UpdateRightIconIsVisible(false);
                    break;
            }
        }

        #endregion

        #region Public/Private Methods

        /// <summary>
        /// Recomputes layout from the icon containers' visibility and IsCentered, so callers must
        /// update visibility before calling it.
        /// </summary>
        private void UpdateStyle()
        {
            var hasIcons = LeftIconContainer.IsVisible || RightIconContainer.IsVisible;

            // Without icons the button has a fixed height of 56; with icons, -1 clears the request
            // so the content decides the height.
            HeightRequest = hasIcons ? -1 : 56;
            Padding = GetPadding();

            // 8 units separate the icons from the text column; 0 when there are none.
            GridContainer.ColumnSpacing = hasIcons ? 8 : 0;

            // Text is centered only on a plain text button; next to icons it aligns to the start.
            TextLabel.HorizontalTextAlignment = hasIcons ? TextAlignment.Start : TextAlignment.Center;
            SubTextLabel.HorizontalTextAlignment = hasIcons ? TextAlignment.Start : TextAlignment.Center;

            // IsCentered makes the grid hug its content in the middle, with the center column
            // sized to its text (Auto) instead of taking the remaining space (Star).
            GridContainer.HorizontalOptions = IsCentered ? LayoutOptions.Center : LayoutOptions.FillAndExpand;
            ColumnCenter.Width = IsCentered ? GridLength.Auto : GridLength.Star;
        }

        /// <summary>
        /// Joins Text and SubText with a comma; string.Join treats a null SubText as empty, so Text
        /// "Pay" with no sub text gives "Pay," and with SubText "Now" gives "Pay,Now".
        /// </summary>
        private void UpdateAccessibilityName()
        {
            AccessibilityName = string.Join(",", Text, SubText);
        }

        /// <summary>
        /// Main label limits, in priority order: ForceTextMaxLines wins; otherwise the limit and
        /// tail truncation apply only while the sub text is visible.
        /// </summary>
        private void UpdateTextMaxLines()
        {
            if (ForceTextMaxLines)
            {
                TextLabel.MaxLines = TextMaxLines;
                TextLabel.LineBreakMode = LineBreakMode.TailTruncation;
                return;
            }

            // Example: TextMaxLines 2 with sub text shown gives 2 lines ending in an ellipsis;
            // with no sub text MaxLines becomes 0 and the text word-wraps.
            TextLabel.MaxLines = SubTextLabel.IsVisible ? TextMaxLines : 0;
            TextLabel.LineBreakMode = SubTextLabel.IsVisible ? LineBreakMode.TailTruncation : LineBreakMode.WordWrap;
        }

        /// <summary>
        /// Padding for UpdateStyle, chosen by the first matching case: left icon visible, then
        /// right icon visible, then neither.
        /// </summary>
        private Thickness GetPadding()
        {
            var leftContainerVisible = LeftIconContainer.IsVisible;
            if (leftContainerVisible)
            {
                // A left icon gives 12 on all sides regardless of the right icon or the sub text.
                return new Thickness(12);
            }

            var rightContainerVisible = RightIconContainer.IsVisible;
            if (rightContainerVisible)
            {
                var subTextVisible = SubTextLabel.IsVisible;
                // With only a right icon: 12 all round when sub text shows, otherwise 12
                // horizontal and 16 vertical.
                return subTextVisible ? new Thickness(12) : new Thickness(12, 16);
            }

            // No icons: 12 at the sides and none top and bottom, with the fixed height of 56 from
            // UpdateStyle giving the vertical size.
            return new Thickness(12, 0);
        }

        #endregion
    }
}
