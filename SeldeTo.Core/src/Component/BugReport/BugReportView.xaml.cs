/*
 * Exposes a bug-report card's appearance and text as bindable properties, so a page can style and
 * fill it from XAML or bindings. The constructor builds the child elements declared in the markup.
 * Each static property registration carries a change callback that copies the new value onto one
 * named child: the card, the illustration, a label or the checkbox. The CLR wrappers only read and
 * write the bindable store, and all copying to children happens in those callbacks. No state is
 * kept beyond the bindable values themselves.
 */
using System.Windows.Input;
using NormeZo.Commons.Components;
using NormeZo.UIComponents.Effects;
using Xamarin.Forms;

namespace SeldeTo.Core.Component.BugReport
{
    public partial class BugReportView
    {
        /// <summary>
        /// Builds the view. InitializeComponent has to run first, because every change callback
        /// below dereferences named child elements that it creates.
        /// </summary>
        public BugReportView()
        {
            InitializeComponent();
        }

        #region Properties

        /// <summary>
        /// Copies the value onto the card's WidthRequest on every change, with no device check
        /// here, so the width applies wherever the view is placed. The default -1.0 is the
        /// Xamarin.Forms "no request" value. Change callbacks run only when the stored value
        /// actually changes, so leaving this unset keeps whatever width the markup gives the card.
        /// </summary>
        public static readonly BindableProperty MaxWidthOnTabletProperty = BindableProperty.Create(nameof(MaxWidthOnTablet), typeof(double), typeof(BugReportView), -1.0,
            BindingMode.TwoWay, null, null, (bindable, oldValue, newValue) => ((BugReportView)bindable).BugReportViewCard.WidthRequest = (double)newValue);

        /// <summary>
        /// Like every wrapper in this region, the getter and setter go through GetValue and
        /// SetValue. Bindings call SetValue directly rather than this setter, so any logic added
        /// here would be skipped; put it in the callback instead.
        /// </summary>
        public double MaxWidthOnTablet
        {
            get => (double)GetValue(MaxWidthOnTabletProperty);
            set => SetValue(MaxWidthOnTabletProperty, value);
        }

        /// <summary>
        /// Forwards the flag to the ShadowEffect attached value on the card, not on the view
        /// itself, so the shadow belongs to the card element. The false default is never forwarded,
        /// because it equals the starting value.
        /// </summary>
        public static readonly BindableProperty HasShadowProperty = BindableProperty.Create(nameof(HasShadow), typeof(bool), typeof(BugReportView), false,
            BindingMode.TwoWay, null, null, (bindable, oldValue, newValue) => ShadowEffect.SetHasShadow(((BugReportView)bindable).BugReportViewCard, (bool)newValue));

        public bool HasShadow
        {
            get => (bool)GetValue(HasShadowProperty);
            set => SetValue(HasShadowProperty, value);
        }

        /// <summary>
        /// Writes the card's ShadowEffect color. HasShadow and ShadowOpacity target the same card,
        /// so all three settings describe a single shadow.
        /// </summary>
        public static readonly BindableProperty ShadowColorProperty = BindableProperty.Create(nameof(ShadowColor), typeof(Color), typeof(BugReportView), default(Color),
            BindingMode.TwoWay, null, null, (bindable, oldValue, newValue) => ShadowEffect.SetColor(((BugReportView)bindable).BugReportViewCard, (Color)newValue));

        public Color ShadowColor
        {
            get => (Color)GetValue(ShadowColorProperty);
            set => SetValue(ShadowColorProperty, value);
        }

        /// <summary>
        /// The opacity reaches the card's ShadowEffect unchanged, with no clamping to a 0 to 1
        /// range in this view. The 0.0 default is not forwarded.
        /// </summary>
        public static readonly BindableProperty ShadowOpacityProperty = BindableProperty.Create(nameof(ShadowOpacity), typeof(double), typeof(BugReportView), 0.0,
            BindingMode.TwoWay, null, null, (bindable, oldValue, newValue) => ShadowEffect.SetOpacity(((BugReportView)bindable).BugReportViewCard, (double)newValue));

        public double ShadowOpacity
        {
            get => (double)GetValue(ShadowOpacityProperty);
            set => SetValue(ShadowOpacityProperty, value);
        }

        /// <summary>
        /// BorderColor, BorderRadius and BorderWidth each map one to one onto the card property of
        /// the same name. Their default(Color) and 0.0 defaults are never pushed, so the card keeps
        /// its markup values until a different value is set.
        /// </summary>
        public static readonly BindableProperty BorderColorProperty = BindableProperty.Create(nameof(BorderColor), typeof(Color), typeof(BugReportView), default(Color),
            BindingMode.TwoWay, null, null, (bindable, oldValue, newValue) => ((BugReportView)bindable).BugReportViewCard.BorderColor = (Color)newValue);

        public Color BorderColor
        {
            get => (Color)GetValue(BorderColorProperty);
            set => SetValue(BorderColorProperty, value);
        }

        /// <summary>
        /// The radius is passed straight through as a double. Setting it to 8 and then back to 0
        /// assigns both values, because 0 now differs from the stored 8.
        /// </summary>
        public static readonly BindableProperty BorderRadiusProperty = BindableProperty.Create(nameof(BorderRadius), typeof(double), typeof(BugReportView), 0.0,
            BindingMode.TwoWay, null, null, (bindable, oldValue, newValue) => ((BugReportView)bindable).BugReportViewCard.BorderRadius = (double)newValue);

        public double BorderRadius
        {
            get => (double)GetValue(BorderRadiusProperty);
            set => SetValue(BorderRadiusProperty, value);
        }

        public static readonly BindableProperty BorderWidthProperty = BindableProperty.Create(nameof(BorderWidth), typeof(double), typeof(BugReportView), 0.0,
            BindingMode.TwoWay, null, null, (bindable, oldValue, newValue) => ((BugReportView)bindable).BugReportViewCard.BorderWidth = (double)newValue);

        public double BorderWidth
        {
            get => (double)GetValue(BorderWidthProperty);
            set => SetValue(BorderWidthProperty, value);
        }

        /// <summary>
        /// Targets the card's BackgroundColor rather than this view's, so the area around the card
        /// keeps its own color.
        /// </summary>
        public static readonly BindableProperty CardBackgroundColorProperty = BindableProperty.Create(nameof(CardBackgroundColor), typeof(Color), typeof(BugReportView), default(Color),
            BindingMode.TwoWay, null, null, (bindable, oldValue, newValue) => ((BugReportView)bindable).BugReportViewCard.BackgroundColor = (Color)newValue);

        public Color CardBackgroundColor
        {
            get => (Color)GetValue(CardBackgroundColorProperty);
            set => SetValue(CardBackgroundColorProperty, value);
        }

        /// <summary>
        /// Colors the container that holds the illustration. This is separate from the image
        /// itself, which IllustrationSource sets.
        /// </summary>
        public static readonly BindableProperty IllustrationBackgroundColorProperty = BindableProperty.Create(nameof(IllustrationBackgroundColor), typeof(Color), typeof(BugReportView), default(Color),
            BindingMode.TwoWay, null, null, (bindable, oldValue, newValue) => ((BugReportView)bindable).IllustrationContainer.BackgroundColor = (Color)newValue);

        public Color IllustrationBackgroundColor
        {
            get => (Color)GetValue(IllustrationBackgroundColorProperty);
            set => SetValue(IllustrationBackgroundColorProperty, value);
        }

        /// <summary>
        /// Assigns the image source to the illustration element. Setting null after a real source
        /// does run the callback and assigns null to the image.
        /// </summary>
        public static readonly BindableProperty IllustrationSourceProperty = BindableProperty.Create(nameof(IllustrationSource), typeof(ImageSource), typeof(BugReportView), default(ImageSource),
            BindingMode.TwoWay, null, null, (bindable, oldValue, newValue) => ((BugReportView)bindable).Illustration.Source = (ImageSource)newValue);

        public ImageSource IllustrationSource
        {
            get => (ImageSource)GetValue(IllustrationSourceProperty);
            set => SetValue(IllustrationSourceProperty, value);
        }

        /// <summary>
        /// Feeds the illustration's HeightRequest. As with MaxWidthOnTablet, -1.0 means no explicit
        /// request. Setting 120 and then -1 first fixes the height and then hands sizing back to
        /// the image.
        /// </summary>
        public static readonly BindableProperty IllustrationHeightRequestProperty = BindableProperty.Create(nameof(IllustrationHeightRequest), typeof(double), typeof(BugReportView), -1.0,
            BindingMode.TwoWay, null, null, (bindable, oldValue, newValue) => ((BugReportView)bindable).Illustration.HeightRequest = (double)newValue);

        public double IllustrationHeightRequest
        {
            get => (double)GetValue(IllustrationHeightRequestProperty);
            set => SetValue(IllustrationHeightRequestProperty, value);
        }

        /// <summary>
        /// Styles only the subtitle label. A null default equals the starting value and is never
        /// assigned, so an explicit style in the markup survives until a style is set here.
        /// </summary>
        public static readonly BindableProperty SubtitleStyleProperty = BindableProperty.Create(nameof(SubtitleStyle), typeof(Style), typeof(BugReportView), null,
            BindingMode.TwoWay, null, null, (bindable, oldValue, newValue) => ((BugReportView)bindable).SubtitleLabel.Style = (Style)newValue);

        public Style SubtitleStyle
        {
            get => (Style)GetValue(SubtitleStyleProperty);
            set => SetValue(SubtitleStyleProperty, value);
        }

        /// <summary>
        /// This is the only callback that updates more than one child. The same Style object goes
        /// to both the presentation label and the personal-information hint label, so this view
        /// cannot style those two differently.
        /// </summary>
        public static readonly BindableProperty ContentSimpleTextStyleProperty = BindableProperty.Create(nameof(ContentSimpleTextStyle), typeof(Style), typeof(BugReportView), null,
            BindingMode.TwoWay, null, null, (bindable, oldValue, newValue) =>
             {
                 ((BugReportView)bindable).PresentationLabel.Style = (Style)newValue;
                 ((BugReportView)bindable).PersonalInformationHintLabel.Style = (Style)newValue;
             });

        public Style ContentSimpleTextStyle
        {
            get => (Style)GetValue(ContentSimpleTextStyleProperty);
            set => SetValue(ContentSimpleTextStyleProperty, value);
        }

        /// <summary>
        /// Styles the attach-technical-report checkbox. Its text, command and checked state come
        /// from separate properties further down.
        /// </summary>
        public static readonly BindableProperty AttachTechnicalReportCheckboxStyleProperty = BindableProperty.Create(nameof(AttachTechnicalReportCheckboxStyle), typeof(Style), typeof(BugReportView), null,
            BindingMode.TwoWay, null, null, (bindable, oldValue, newValue) => ((BugReportView)bindable).AttachTechnicalReportCheckbox.Style = (Style)newValue);

        public Style AttachTechnicalReportCheckboxStyle
        {
            get => (Style)GetValue(AttachTechnicalReportCheckboxStyleProperty);
            set => SetValue(AttachTechnicalReportCheckboxStyleProperty, value);
        }

        /// <summary>
        /// Styles the separator label, whose text SeparatorText sets.
        /// </summary>
        public static readonly BindableProperty SeparatorLabelStyleProperty = BindableProperty.Create(nameof(SeparatorLabelStyle), typeof(Style), typeof(BugReportView), null,
            BindingMode.TwoWay, null, null, (bindable, oldValue, newValue) => ((BugReportView)bindable).SeparatorLabel.Style = (Style)newValue);

        public Style SeparatorLabelStyle
        {
            get => (Style)GetValue(SeparatorLabelStyleProperty);
            set => SetValue(SeparatorLabelStyleProperty, value);
        }

        /// <summary>
        /// Each text property below copies a plain string onto a single label. Text and style
        /// callbacks touch different members of the child, so they can be set in either order.
        /// </summary>
        public static readonly BindableProperty SubtitleTextProperty = BindableProperty.Create(nameof(SubtitleText), typeof(string), typeof(BugReportView), null,
            BindingMode.TwoWay, null, null, (bindable, oldValue, newValue) => ((BugReportView)bindable).SubtitleLabel.Text = (string)newValue);


        public string SubtitleText
        {
            get => (string)GetValue(SubtitleTextProperty);
            set => SetValue(SubtitleTextProperty, value);
        }

        /// <summary>
        /// Sets the presentation label's text, the same label that ContentSimpleTextStyle styles.
        /// </summary>
        public static readonly BindableProperty PresentationTextProperty = BindableProperty.Create(nameof(PresentationText), typeof(string), typeof(BugReportView), null,
            BindingMode.TwoWay, null, null, (bindable, oldValue, newValue) => ((BugReportView)bindable).PresentationLabel.Text = (string)newValue);

        public string PresentationText
        {
            get => (string)GetValue(PresentationTextProperty);
            set => SetValue(PresentationTextProperty, value);
        }

        public static readonly BindableProperty SeparatorTextProperty = BindableProperty.Create(nameof(SeparatorText), typeof(string), typeof(BugReportView), null,
            BindingMode.TwoWay, null, null, (bindable, oldValue, newValue) => ((BugReportView)bindable).SeparatorLabel.Text = (string)newValue);

        public string SeparatorText
        {
            get => (string)GetValue(SeparatorTextProperty);
            set => SetValue(SeparatorTextProperty, value);
        }


        /// <summary>
        /// Assigns the FormattedString instance itself, so the label holds the very object the
        /// caller passed. Setting that same instance again counts as no change and does not rerun
        /// the callback.
        /// </summary>
        public static readonly BindableProperty ExplanationFormattedTextProperty = BindableProperty.Create(nameof(ExplanationFormattedText), typeof(FormattedString), typeof(BugReportView), null,
            BindingMode.TwoWay, null, null, (bindable, oldValue, newValue) => ((BugReportView)bindable).ExplanationLabel.FormattedText = (FormattedString)newValue);

        public FormattedString ExplanationFormattedText
        {
            get => (FormattedString)GetValue(ExplanationFormattedTextProperty);
            set => SetValue(ExplanationFormattedTextProperty, value);
        }

        /// <summary>
        /// The 0.0f default is never forwarded, so the explanation label keeps its markup line
        /// height until another value arrives.
        /// </summary>
        public static readonly BindableProperty ExplanationLineHeightProperty = BindableProperty.Create(nameof(ExplanationLineHeight), typeof(float), typeof(BugReportView), 0.0f,
            BindingMode.TwoWay, null, null, (bindable, oldValue, newValue) => ((BugReportView)bindable).ExplanationLabel.LineHeight = (float)newValue);

        public float ExplanationLineHeight
        {
            get => (float)GetValue(ExplanationLineHeightProperty);
            set => SetValue(ExplanationLineHeightProperty, value);
        }

        /// <summary>
        /// Sets the caption shown on the checkbox.
        /// </summary>
        public static readonly BindableProperty AttachTechnicalReportTextProperty = BindableProperty.Create(nameof(AttachTechnicalReportText), typeof(string), typeof(BugReportView), null,
            BindingMode.TwoWay, null, null, (bindable, oldValue, newValue) => ((BugReportView)bindable).AttachTechnicalReportCheckbox.Text = (string)newValue);

        public string AttachTechnicalReportText
        {
            get => (string)GetValue(AttachTechnicalReportTextProperty);
            set => SetValue(AttachTechnicalReportTextProperty, value);
        }

        /// <summary>
        /// Sets the hint label's text. That label shares its style with the presentation label
        /// through ContentSimpleTextStyle.
        /// </summary>
        public static readonly BindableProperty PersonalInformationHintTextProperty = BindableProperty.Create(nameof(PersonalInformationHintText), typeof(string), typeof(BugReportView), null,
            BindingMode.TwoWay, null, null, (bindable, oldValue, newValue) => ((BugReportView)bindable).PersonalInformationHintLabel.Text = (string)newValue);


        public string PersonalInformationHintText
        {
            get => (string)GetValue(PersonalInformationHintTextProperty);
            set => SetValue(PersonalInformationHintTextProperty, value);
        }

        /// <summary>
        /// The view never executes this command. It only hands the command on to the checkbox, and
        /// a null value is passed through as well.
        /// </summary>
        public static readonly BindableProperty AttachTechnicalReportCommandProperty = BindableProperty.Create(nameof(AttachTechnicalReportCommand), typeof(ICommand), typeof(BugReportView), null,
            BindingMode.TwoWay, null, null, (bindable, oldValue, newValue) => ((BugReportView)bindable).AttachTechnicalReportCheckbox.Command = (ICommand)newValue);

        public ICommand AttachTechnicalReportCommand
        {
            get => (ICommand)GetValue(AttachTechnicalReportCommandProperty);
            set => SetValue(AttachTechnicalReportCommandProperty, value);
        }

        /// <summary>
        /// Pushes the checked state onto the checkbox, so the value flows from this property to the
        /// checkbox. Setting true and then false assigns Checked twice, while setting true twice
        /// assigns it once, because the second call leaves the stored value unchanged.
        /// </summary>
        public static readonly BindableProperty AttachTechnicalReportCheckedProperty = BindableProperty.Create(nameof(AttachTechnicalReportChecked), typeof(bool), typeof(BugReportView), false,
            BindingMode.TwoWay, null, null, (bindable, oldValue, newValue) => ((BugReportView)bindable).AttachTechnicalReportCheckbox.Checked = (bool)newValue);

        public bool AttachTechnicalReportChecked
        {
            get => (bool)GetValue(AttachTechnicalReportCheckedProperty);
            set => SetValue(AttachTechnicalReportCheckedProperty, value);
        }

        #endregion
    }
}
