/*
 * Shows a titled, segmented step bar as a StackLayout whose named children, StepBarContainer,
 * TitleLabel, StepBar and Separator, come from the XAML half of this partial class. Most bindable
 * properties pass each new value to one child property in their change callback. The title texts
 * have no callback and are rebuilt in OnPropertyChanged instead. Change callbacks do not run for
 * default values, so the constructor first creates the children and then copies every current
 * value onto them. The title and the optional accessibility name are format strings filled with
 * the current step and the step count.
 */
using Xamarin.Forms;
using Xamarin.Forms.Internals;

namespace SeldeTo.Core.Component.Steps
{
    public partial class StepBarView : StackLayout
    {
        //
        // Properties
        //

        // Container

        public static readonly BindableProperty ContentWidthRequestProperty =
            BindableProperty.Create(
                propertyName: nameof(ContentWidthRequest),
                returnType: typeof(double),
                declaringType: typeof(StepBarView),
                defaultValue: -1d,
                defaultBindingMode: BindingMode.TwoWay,
                propertyChanged: (bindable, oldValue, newValue) => ((StepBarView)bindable).StepBarContainer.WidthRequest = (double)newValue);

        /// <summary>
        /// Becomes StepBarContainer.WidthRequest. The default of -1 is the Xamarin.Forms value for
        /// no width request, so the container sizes itself until a width is set.
        /// </summary>
        public double ContentWidthRequest
        {
            get => (double)GetValue(ContentWidthRequestProperty);
            set => SetValue(ContentWidthRequestProperty, value);
        }

        /// <summary>
        /// Becomes StepBarContainer.Padding. The default is a zero Thickness, which the constructor
        /// also copies onto the container.
        /// </summary>
        public static readonly BindableProperty ContentPaddingProperty =
            BindableProperty.Create(
                propertyName: nameof(ContentPadding),
                returnType: typeof(Thickness),
                declaringType: typeof(StepBarView),
                defaultValue: default(Thickness),
                defaultBindingMode: BindingMode.TwoWay,
                propertyChanged: (bindable, oldValue, newValue) => ((StepBarView)bindable).StepBarContainer.Padding = (Thickness)newValue);

        public Thickness ContentPadding
        {
            get { return (Thickness)GetValue(ContentPaddingProperty); }
            set { SetValue(ContentPaddingProperty, value); }
        }

        /// <summary>
        /// Becomes StepBarContainer.Spacing, the gap between the container's stacked children. The
        /// default of 6 reaches the container only through InitializeStepBarContainer, because
        /// defaults raise no change callback.
        /// </summary>
        public static readonly BindableProperty TitleAndBarSpacingProperty =
            BindableProperty.Create(
                propertyName: nameof(TitleAndBarSpacing),
                returnType: typeof(double),
                declaringType: typeof(StepBarView),
                defaultValue: 6.0,
                defaultBindingMode: BindingMode.TwoWay,
                propertyChanged: (bindable, oldValue, newValue) => ((StepBarView)bindable).StepBarContainer.Spacing = (double)newValue);

        public double TitleAndBarSpacing
        {
            get => (double)GetValue(TitleAndBarSpacingProperty);
            set => SetValue(TitleAndBarSpacingProperty, value);
        }

        /// <summary>
        /// Becomes Separator.Color. The default is default(Color), which the constructor copies
        /// onto the separator as well.
        /// </summary>
        public static readonly BindableProperty BottomSeparatorColorProperty =
            BindableProperty.Create(
                propertyName: nameof(BottomSeparatorColor),
                returnType: typeof(Color),
                declaringType: typeof(StepBarView),
                defaultValue: default(Color),
                defaultBindingMode: BindingMode.TwoWay,
                propertyChanged: (bindable, oldValue, newValue) => ((StepBarView)bindable).Separator.Color = (Color)newValue);

        public Color BottomSeparatorColor
        {
            get { return (Color)GetValue(BottomSeparatorColorProperty); }
            set { SetValue(BottomSeparatorColorProperty, value); }
        }

        /// <summary>
        /// Becomes Separator.IsVisible. The separator starts visible because the default is true.
        /// </summary>
        public static readonly BindableProperty IsBottomSeparatorVisibleProperty =
            BindableProperty.Create(
                propertyName: nameof(IsBottomSeparatorVisible),
                returnType: typeof(bool),
                declaringType: typeof(StepBarView),
                defaultValue: true,
                defaultBindingMode: BindingMode.TwoWay,
                propertyChanged: (bindable, oldValue, newValue) => ((StepBarView)bindable).Separator.IsVisible = (bool)newValue);

        public bool IsBottomSeparatorVisible
        {
            get { return (bool)GetValue(IsBottomSeparatorVisibleProperty); }
            set { SetValue(IsBottomSeparatorVisibleProperty, value); }
        }

        // TitleLabel

        public static readonly BindableProperty TitleProperty =
            BindableProperty.Create(
                propertyName: nameof(Title),
                returnType: typeof(string),
                declaringType: typeof(StepBarView),
                defaultValue: string.Empty,
                defaultBindingMode: BindingMode.TwoWay,
                propertyChanged: null);

        /// <summary>
        /// Format string for the label: {0} receives CurrentStep and {1} NumberOfSteps. For
        /// example, "Step {0} of {1}" with 2 and 5 shows "Step 2 of 5". A null or blank value hides
        /// the label.
        /// </summary>
        public string Title
        {
            get => (string)GetValue(TitleProperty);
            set => SetValue(TitleProperty, value);
        }

        /// <summary>
        /// Format string like Title, but it is applied as the accessibility name of
        /// StepBarContainer and never to the label. A blank value leaves the container's
        /// accessibility settings untouched.
        /// </summary>
        public static readonly BindableProperty TitleAccessibilityNameProperty =
            BindableProperty.Create(
                propertyName: nameof(TitleAccessibilityName),
                returnType: typeof(string),
                declaringType: typeof(StepBarView),
                defaultValue: string.Empty,
                defaultBindingMode: BindingMode.TwoWay,
                propertyChanged: null);

        public string TitleAccessibilityName
        {
            get => (string)GetValue(TitleAccessibilityNameProperty);
            set => SetValue(TitleAccessibilityNameProperty, value);
        }

        /// <summary>
        /// Becomes TitleLabel.FontFamily. It defaults to null.
        /// </summary>
        public static readonly BindableProperty TitleFontFamilyProperty =
            BindableProperty.Create(
                propertyName: nameof(TitleFontFamily),
                returnType: typeof(string),
                declaringType: typeof(StepBarView),
                defaultValue: null,
                defaultBindingMode: BindingMode.TwoWay,
                propertyChanged: (bindable, oldValue, newValue) => ((StepBarView)bindable).TitleLabel.FontFamily = (string)newValue);

        public string TitleFontFamily
        {
            get => (string)GetValue(TitleFontFamilyProperty);
            set => SetValue(TitleFontFamilyProperty, value);
        }

        public static readonly BindableProperty TitleFontAttributesProperty =
            BindableProperty.Create(
                propertyName: nameof(TitleFontAttributes),
                returnType: typeof(FontAttributes),
                declaringType: typeof(StepBarView),
                defaultValue: FontAttributes.None,
                defaultBindingMode: BindingMode.TwoWay,
                propertyChanged: (bindable, oldValue, newValue) => ((StepBarView)bindable).TitleLabel.FontAttributes = (FontAttributes)newValue);

        /// <summary>
        /// A second name for the same BindableProperty object, not a new registration. Either name
        /// reads and writes the one stored value, which the TitleFontAttributes accessors below
        /// reach through this alias.
        /// </summary>
        public static readonly BindableProperty FontAttributesProperty = TitleFontAttributesProperty;

        public FontAttributes TitleFontAttributes
        {
            get => (FontAttributes)GetValue(FontAttributesProperty);
            set => SetValue(FontAttributesProperty, value);
        }

        /// <summary>
        /// Becomes TitleLabel.FontSize. The default of -1 is also copied onto the label at
        /// construction.
        /// </summary>
        public static readonly BindableProperty TitleFontSizeProperty =
            BindableProperty.Create(
                propertyName: nameof(TitleFontSize),
                returnType: typeof(double),
                declaringType: typeof(StepBarView),
                defaultValue: -1d,
                defaultBindingMode: BindingMode.TwoWay,
                propertyChanged: (bindable, oldValue, newValue) => ((StepBarView)bindable).TitleLabel.FontSize = (double)newValue);

        public double TitleFontSize
        {
            get => (double)GetValue(TitleFontSizeProperty);
            set => SetValue(TitleFontSizeProperty, value);
        }

        /// <summary>
        /// Becomes TitleLabel.TextColor.
        /// </summary>
        public static readonly BindableProperty TitleTextColorProperty =
            BindableProperty.Create(
                propertyName: nameof(TitleTextColor),
                returnType: typeof(Color),
                declaringType: typeof(StepBarView),
                defaultValue: default(Color),
                defaultBindingMode: BindingMode.TwoWay,
                propertyChanged: (bindable, oldValue, newValue) => ((StepBarView)bindable).TitleLabel.TextColor = (Color)newValue);

        public Color TitleTextColor
        {
            get => (Color)GetValue(TitleTextColorProperty);
            set => SetValue(TitleTextColorProperty, value);
        }

        // StepBar

        public static readonly BindableProperty StepBarHeightRequestProperty =
            BindableProperty.Create(
                propertyName: nameof(StepBarHeightRequest),
                returnType: typeof(double),
                declaringType: typeof(StepBarView),
                defaultValue: 6.0,
                defaultBindingMode: BindingMode.TwoWay,
                propertyChanged: (bindable, oldValue, newValue) => ((StepBarView)bindable).StepBar.HeightRequest = (double)newValue);

        public double StepBarHeightRequest
        {
            get { return (double)GetValue(StepBarHeightRequestProperty); }
            set { SetValue(StepBarHeightRequestProperty, value); }
        }

        public static readonly BindableProperty StepBarBorderRadiusProperty =
            BindableProperty.Create(
                propertyName: nameof(StepBarBorderRadius),
                returnType: typeof(double),
                declaringType: typeof(StepBarView),
                defaultValue: 0d,
                defaultBindingMode: BindingMode.TwoWay,
                propertyChanged: (bindable, oldValue, newValue) => ((StepBarView)bindable).StepBar.BorderRadius = (double)newValue);

        public double StepBarBorderRadius
        {
            get { return (double)GetValue(StepBarBorderRadiusProperty); }
            set { SetValue(StepBarBorderRadiusProperty, value); }
        }

        /// <summary>
        /// Goes to StepBar.NumberOfSteps. It is also the {1} argument of both title formats, so a
        /// change rebuilds the title through OnPropertyChanged too.
        /// </summary>
        public static readonly BindableProperty NumberOfStepsProperty =
            BindableProperty.Create(
                propertyName: nameof(NumberOfSteps),
                returnType: typeof(int),
                declaringType: typeof(StepBarView),
                defaultValue: 0,
                defaultBindingMode: BindingMode.TwoWay,
                propertyChanged: (bindable, oldValue, newValue) => ((StepBarView)bindable).StepBar.NumberOfSteps = (int)newValue);

        public int NumberOfSteps
        {
            get { return (int)GetValue(NumberOfStepsProperty); }
            set { SetValue(NumberOfStepsProperty, value); }
        }

        /// <summary>
        /// Goes to StepBar.CurrentStep. It is also the {0} argument of both title formats, so a
        /// change rebuilds the title through OnPropertyChanged too.
        /// </summary>
        public static readonly BindableProperty CurrentStepProperty =
            BindableProperty.Create(
                propertyName: nameof(CurrentStep),
                returnType: typeof(int),
                declaringType: typeof(StepBarView),
                defaultValue: 0,
                defaultBindingMode: BindingMode.TwoWay,
                propertyChanged: (bindable, oldValue, newValue) => ((StepBarView)bindable).StepBar.CurrentStep = (int)newValue);

        public int CurrentStep
        {
            get { return (int)GetValue(CurrentStepProperty); }
            set { SetValue(CurrentStepProperty, value); }
        }

        /// <summary>
        /// Goes to StepBar.CurrentStepFillPercentage. The default of 100 stands for a fully filled
        /// current step.
        /// </summary>
        public static readonly BindableProperty CurrentStepFillPercentageProperty =
            BindableProperty.Create(
                propertyName: nameof(CurrentStepFillPercentage),
                returnType: typeof(double),
                declaringType: typeof(StepBar),
                defaultValue: 100.0,
                defaultBindingMode: BindingMode.TwoWay,
                propertyChanged: (bindable, oldValue, newValue) => ((StepBarView)bindable).StepBar.CurrentStepFillPercentage = (double)newValue);

        public double CurrentStepFillPercentage
        {
            get => (double)GetValue(CurrentStepFillPercentageProperty);
            // Only this CLR setter clamps. For example, 150 is stored as 100 and -5 as 0. A
            // SetValue call on the property itself, which is what a binding makes, stores the
            // value as given.
            set => SetValue(CurrentStepFillPercentageProperty, value.Clamp(0, 100));
        }

        /// <summary>
        /// Becomes StepBar.StepColor.
        /// </summary>
        public static readonly BindableProperty StepColorProperty =
            BindableProperty.Create(
                propertyName: nameof(StepColor),
                returnType: typeof(Color),
                declaringType: typeof(StepBarView),
                defaultValue: default(Color),
                defaultBindingMode: BindingMode.TwoWay,
                propertyChanged: (bindable, oldValue, newValue) => ((StepBarView)bindable).StepBar.StepColor = (Color)newValue);

        public Color StepColor
        {
            get { return (Color)GetValue(StepColorProperty); }
            set { SetValue(StepColorProperty, value); }
        }

        /// <summary>
        /// Becomes StepBar.StepFilledColor.
        /// </summary>
        public static readonly BindableProperty StepFilledColorProperty =
            BindableProperty.Create(
                propertyName: nameof(StepFilledColor),
                returnType: typeof(Color),
                declaringType: typeof(StepBarView),
                defaultValue: default(Color),
                defaultBindingMode: BindingMode.TwoWay,
                propertyChanged: (bindable, oldValue, newValue) => ((StepBarView)bindable).StepBar.StepFilledColor = (Color)newValue);

        public Color StepFilledColor
        {
            get { return (Color)GetValue(StepFilledColorProperty); }
            set { SetValue(StepFilledColorProperty, value); }
        }

        /// <summary>
        /// There is no change callback, so StepBar receives this value only when InitializeStepBar
        /// runs in the constructor. Later changes stay on this view.
        /// </summary>
        public static readonly BindableProperty AnimationLengthProperty =
            BindableProperty.Create(
                propertyName: nameof(AnimationLength),
                returnType: typeof(uint),
                declaringType: typeof(StepBarView),
                defaultValue: 600u,
                defaultBindingMode: BindingMode.TwoWay,
                propertyChanged: null);

        public uint AnimationLength
        {
            get { return (uint)GetValue(AnimationLengthProperty); }
            set { SetValue(AnimationLengthProperty, value); }
        }

        /// <summary>
        /// Like AnimationLength, there is no change callback, so StepBar gets the easing only once,
        /// in InitializeStepBar.
        /// </summary>
        public static readonly BindableProperty AnimationEasingProperty =
            BindableProperty.Create(
                propertyName: nameof(AnimationEasing),
                returnType: typeof(Easing),
                declaringType: typeof(StepBarView),
                defaultValue: Easing.CubicInOut,
                defaultBindingMode: BindingMode.TwoWay,
                propertyChanged: null);

        public Easing AnimationEasing
        {
            get { return (Easing)GetValue(AnimationEasingProperty); }
            set { SetValue(AnimationEasingProperty, value); }
        }

        /// <summary>
        /// Goes to StepBar.IsAnimated, both at construction and on every later change.
        /// </summary>
        public static readonly BindableProperty IsAnimatedProperty =
            BindableProperty.Create(
                propertyName: nameof(IsAnimated),
                returnType: typeof(bool),
                declaringType: typeof(StepBar),
                defaultValue: true,
                defaultBindingMode: BindingMode.TwoWay,
                propertyChanged: (bindable, oldValue, newValue) => ((StepBarView)bindable).StepBar.IsAnimated = (bool)newValue);

        public bool IsAnimated
        {
            get { return (bool)GetValue(IsAnimatedProperty); }
            set { SetValue(IsAnimatedProperty, value); }
        }

        //
        // Constructor
        //

        public StepBarView()
        {
            // Must run first, because it creates the named children that the Initialize methods
            // and every change callback write to.
            InitializeComponent();

            // Defaults never raise change callbacks, so these calls copy the current values onto
            // the children once. Values set later reach the children through the callbacks.
            InitializeStepBarContainer();
            InitializeTitleLabel();
            InitializeStepBar();
        }

        //
        // OnPropertyChanged
        //

        protected override void OnPropertyChanged(string propertyName = null)
        {
            // Runs the base first, so the new value is already stored when the title is rebuilt
            // from the getters below.
            base.OnPropertyChanged(propertyName);

            // Title and TitleAccessibilityName have no change callbacks, and CurrentStep and
            // NumberOfSteps are their format arguments, so a change to any of these four rebuilds
            // the text.
            if (propertyName == nameof(CurrentStep) || propertyName == nameof(NumberOfSteps) || propertyName == nameof(Title) || propertyName == nameof(TitleAccessibilityName))
            {
                UpdateTitleLabelText();
            }
        }

        //
        // Children initialization
        //

        void InitializeStepBarContainer()
        {
            // Update container component if needed
            StepBarContainer.WidthRequest = ContentWidthRequest;
            // Same default-copy step as the width above: a zero padding and a spacing of 6 raise
            // no callback on their own.
            StepBarContainer.Padding = ContentPadding;
            StepBarContainer.Spacing = TitleAndBarSpacing;

            // Update separator if needed
            Separator.Color = BottomSeparatorColor;
            // With the default of true the separator starts visible. It hides only once
            // IsBottomSeparatorVisible is set to false.
            Separator.IsVisible = IsBottomSeparatorVisible;
        }

        void InitializeTitleLabel()
        {
            // Copies the font and color settings onto the label, for the same reason as the
            // container: defaults never reach their callbacks.
            TitleLabel.FontFamily = TitleFontFamily;
            TitleLabel.FontAttributes = TitleFontAttributes;
            TitleLabel.FontSize = TitleFontSize;
            TitleLabel.TextColor = TitleTextColor;
            // Builds the initial text here because OnPropertyChanged does not fire for the default
            // Title of string.Empty.
            UpdateTitleLabelText();
        }

        void UpdateTitleLabelText()
        {
            // Gets the formatted title. The result can be null or blank when Title is.
            string stepTitleText = BuildTitle();

            TitleLabel.Text = stepTitleText;
            // Hides the label for a null, empty or blank result. An unset Title therefore shows no
            // label.
            TitleLabel.IsVisible = !string.IsNullOrWhiteSpace(stepTitleText);

            // A blank accessibility name skips both calls below. The container keeps whatever
            // accessibility settings it had before.
            if (!string.IsNullOrWhiteSpace(TitleAccessibilityName))
            {
                // Needs to be in the accessibility tree
                AutomationProperties.SetIsInAccessibleTree(StepBarContainer, true);

                // Update the accessibility name for this step title
                AutomationProperties.SetName(StepBarContainer, BuildTitleAccessibilityName());
            }
        }

        /// <summary>
        /// Formats TitleAccessibilityName with the same arguments as the visible title. It is only
        /// called after the name has been checked for blank.
        /// </summary>
        string BuildTitleAccessibilityName()
        {
            // For example, "Step {0} of {1}" with CurrentStep 3 and NumberOfSteps 4 yields "Step 3
            // of 4". string.Format throws FormatException for an index above {1} or for unbalanced
            // braces.
            return string.Format(TitleAccessibilityName, CurrentStep, NumberOfSteps);
        }

        string BuildTitle()
        {
            // A null or blank Title is returned without formatting. This also keeps string.Format
            // from getting a null format, which would throw ArgumentNullException.
            if (string.IsNullOrWhiteSpace(Title))
            {
                return Title;
            }

            // Literal braces in the title must be doubled, as "{{" and "}}", or the format call
            // throws.
            return string.Format(Title, CurrentStep, NumberOfSteps);
        }

        void InitializeStepBar()
        {
            // Update the step bar depending on the current settings
            StepBar.HeightRequest = StepBarHeightRequest;

            // Copies each setting onto the bar. AnimationLength and AnimationEasing reach StepBar
            // only here, because they have no change callbacks.
            StepBar.BorderRadius = StepBarBorderRadius;
            StepBar.NumberOfSteps = NumberOfSteps;
            StepBar.CurrentStep = CurrentStep;

            StepBar.StepColor = StepColor;
            StepBar.StepFilledColor = StepFilledColor;

            StepBar.AnimationLength = AnimationLength;
            StepBar.AnimationEasing = AnimationEasing;
            StepBar.IsAnimated = IsAnimated;

            // This copies the stored value directly, so no clamp is applied here. The default of
            // 100 is already in range.
            StepBar.CurrentStepFillPercentage = CurrentStepFillPercentage;
        }
    }
}
