/*
 * Declares a ContentView subclass that holds its border, corner, shadow, gradient and
 * accessibility settings as bindable properties. The class has no drawing code and no
 * propertyChanged callbacks: each property only stores its value through SetValue, and the
 * platform renderer reads them. The shadow and the gradient start switched off. Subclasses can
 * override FullAccessibilityName to build the announced text from AccessibilityName.
 */
using Xamarin.Forms;

namespace NormeZo.UIComponents.Views.ContentViews
{
    /// <summary>
    /// ContentView carrying the look the platform renderer draws behind its content: border,
    /// rounded corners (all or some of them), shadow and background gradient, plus the name read
    /// by screen readers.
    /// </summary>
    public class UIContentView : ContentView
    {
        #region Bindable Properties

        /// <summary>
        /// Default keeps the border in the background colour.
        /// </summary>
        public static readonly BindableProperty BorderColorProperty = BindableProperty.Create(nameof(BorderColor), typeof(Color), typeof(UIContentView), Color.Default);
        /// <summary>
        /// The default is 0.0, not 0, because BindableProperty.Create throws when the default's
        /// type differs from the declared double.
        /// </summary>
        public static readonly BindableProperty BorderWidthProperty = BindableProperty.Create(nameof(BorderWidth), typeof(double), typeof(UIContentView), 0.0);
        /// <summary>
        /// Starts true, unlike the shadow and gradient switches, which start false; the width
        /// starts at 0.0.
        /// </summary>
        public static readonly BindableProperty IsBorderVisibleProperty = BindableProperty.Create(nameof(IsBorderVisible), typeof(bool), typeof(UIContentView), true);
        /// <summary>
        /// One radius value is shared by every selected corner, not one value per corner.
        /// </summary>
        public static readonly BindableProperty BorderRadiusProperty = BindableProperty.Create(nameof(BorderRadius), typeof(double), typeof(UIContentView), 0.0);
        /// <summary>
        /// Corners that take BorderRadius; all of them unless set.
        /// </summary>
        public static readonly BindableProperty BorderRadiusPositionProperty = BindableProperty.Create(nameof(BorderRadiusPosition), typeof(CornerRadiusPosition), typeof(UIContentView), CornerRadiusPosition.All);

        /// <summary>
        /// Off by default. The opacity, radius and offsets below also start at 0f, so switching the
        /// shadow on by itself leaves all four at zero.
        /// </summary>
        public static readonly BindableProperty IsShadowVisibleProperty = BindableProperty.Create(nameof(IsShadowVisible), typeof(bool), typeof(UIContentView), false);
        /// <summary>
        /// Default falls back to the border colour.
        /// </summary>
        public static readonly BindableProperty ShadowColorProperty = BindableProperty.Create(nameof(ShadowColor), typeof(Color), typeof(UIContentView), Color.Default);
        /// <summary>
        /// Float properties need float defaults (0f); a double 0.0 here would fail Create's type
        /// check.
        /// </summary>
        public static readonly BindableProperty ShadowOpacityProperty = BindableProperty.Create(nameof(ShadowOpacity), typeof(float), typeof(UIContentView), 0f);
        public static readonly BindableProperty ShadowRadiusProperty = BindableProperty.Create(nameof(ShadowRadius), typeof(float), typeof(UIContentView), 0f);
        public static readonly BindableProperty ShadowXOffsetProperty = BindableProperty.Create(nameof(ShadowXOffset), typeof(float), typeof(UIContentView), 0f);
        public static readonly BindableProperty ShadowYOffsetProperty = BindableProperty.Create(nameof(ShadowYOffset), typeof(float), typeof(UIContentView), 0f);

        /// <summary>
        /// Off by default, with Vertical orientation and both end colours at Color.Default until
        /// they are set.
        /// </summary>
        public static readonly BindableProperty IsBackgroundGradientVisibleProperty = BindableProperty.Create(nameof(IsBackgroundGradientVisible), typeof(bool), typeof(UIContentView), false);
        public static readonly BindableProperty BackgroundGradientOrientationProperty = BindableProperty.Create(nameof(BackgroundGradientOrientation), typeof(GradientOrientation), typeof(UIContentView), GradientOrientation.Vertical);
        /// <summary>
        /// The start and end colours are set one at a time, and nothing here requires both to be
        /// set before the gradient switch is turned on.
        /// </summary>
        public static readonly BindableProperty BackgroundGradientStartColorProperty = BindableProperty.Create(nameof(BackgroundGradientStartColor), typeof(Color), typeof(UIContentView), Color.Default);
        public static readonly BindableProperty BackgroundGradientEndColorProperty = BindableProperty.Create(nameof(BackgroundGradientEndColor), typeof(Color), typeof(UIContentView), Color.Default);

        /// <summary>
        /// Null unless set: a view without a name is not announced on its own.
        /// </summary>
        public static readonly BindableProperty AccessibilityNameProperty = BindableProperty.Create(nameof(AccessibilityName), typeof(string), typeof(UIContentView), null);
        /// <summary>
        /// False hides the view and all its children from screen readers.
        /// </summary>
        public static readonly BindableProperty IsInAccessibleTreeProperty = BindableProperty.Create(nameof(IsInAccessibleTree), typeof(bool), typeof(UIContentView), true);

        #endregion

        #region Properties

        /// <summary>
        /// The getters cast GetValue's object to the declared type. Keep the cast, the typeof in
        /// Create and the property type in step when changing any of them.
        /// </summary>
        public Color BorderColor
        {
            get => (Color)GetValue(BorderColorProperty);
            set => SetValue(BorderColorProperty, value);
        }

        public double BorderWidth
        {
            get => (double)GetValue(BorderWidthProperty);
            set => SetValue(BorderWidthProperty, value);
        }

        public bool IsBorderVisible
        {
            get => (bool)GetValue(IsBorderVisibleProperty);
            set => SetValue(IsBorderVisibleProperty, value);
        }

        public double BorderRadius
        {
            get => (double)GetValue(BorderRadiusProperty);
            set => SetValue(BorderRadiusProperty, value);
        }

        public CornerRadiusPosition BorderRadiusPosition
        {
            get => (CornerRadiusPosition)GetValue(BorderRadiusPositionProperty);
            set => SetValue(BorderRadiusPositionProperty, value);
        }

        public bool IsShadowVisible
        {
            get => (bool)GetValue(IsShadowVisibleProperty);
            set => SetValue(IsShadowVisibleProperty, value);
        }

        /// <summary>
        /// Combining the two fallbacks: with both ShadowColor and BorderColor at Default, the
        /// shadow ends up in the background colour.
        /// </summary>
        public Color ShadowColor
        {
            get => (Color)GetValue(ShadowColorProperty);
            set => SetValue(ShadowColorProperty, value);
        }

        public float ShadowOpacity
        {
            get => (float)GetValue(ShadowOpacityProperty);
            set => SetValue(ShadowOpacityProperty, value);
        }

        public float ShadowRadius
        {
            get => (float)GetValue(ShadowRadiusProperty);
            set => SetValue(ShadowRadiusProperty, value);
        }

        public float ShadowXOffset
        {
            get => (float)GetValue(ShadowXOffsetProperty);
            set => SetValue(ShadowXOffsetProperty, value);
        }

        public float ShadowYOffset
        {
            get => (float)GetValue(ShadowYOffsetProperty);
            set => SetValue(ShadowYOffsetProperty, value);
        }

        public bool IsBackgroundGradientVisible
        {
            get => (bool)GetValue(IsBackgroundGradientVisibleProperty);
            set => SetValue(IsBackgroundGradientVisibleProperty, value);
        }

        public GradientOrientation BackgroundGradientOrientation
        {
            get => (GradientOrientation)GetValue(BackgroundGradientOrientationProperty);
            set => SetValue(BackgroundGradientOrientationProperty, value);
        }

        public Color BackgroundGradientStartColor
        {
            get => (Color)GetValue(BackgroundGradientStartColorProperty);
            set => SetValue(BackgroundGradientStartColorProperty, value);
        }

        public Color BackgroundGradientEndColor
        {
            get => (Color)GetValue(BackgroundGradientEndColorProperty);
            set => SetValue(BackgroundGradientEndColorProperty, value);
        }

        /// <summary>
        /// Stores the plain name. Screen readers get FullAccessibilityName, which returns this
        /// value unless a subclass overrides it.
        /// </summary>
        public string AccessibilityName
        {
            get => (string)GetValue(AccessibilityNameProperty);
            set => SetValue(AccessibilityNameProperty, value);
        }

        /// <summary>
        /// Only the flag is stored here; hiding the view's children, as described on the property,
        /// is left to the renderer.
        /// </summary>
        public bool IsInAccessibleTree
        {
            get => (bool)GetValue(IsInAccessibleTreeProperty);
            set => SetValue(IsInAccessibleTreeProperty, value);
        }

        /// <summary>
        /// What a screen reader announces for the view; subclasses add their state to the name.
        /// </summary>
        public virtual string FullAccessibilityName => AccessibilityName;

        #endregion
    }
}
