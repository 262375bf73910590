/*
 * A Xamarin.Forms banner that shows preloaded text with an icon and a background colour that
 * switch between a contested and a normal state. Each of the three bindable properties has a
 * propertyChanged callback that pushes the new value onto named XAML elements: PreloadedLabel,
 * PreloadedIcon and PreloadedView. Xamarin.Forms raises propertyChanged only when a value actually
 * changes. The constructor therefore applies the default values itself, so the elements start in a
 * defined state even if a property is never set.
 */
#region Imports

using prinevio.Sources.Pages.Constants;

using Xamarin.Forms;
using Xamarin.Forms.Xaml;

#endregion

namespace prinevio.Sources.Pages.EnrichedActualization.Components
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class HeadbandPreloadedView
    {
        #region Static properties

        /// <summary>
        /// The default binding mode is TwoWay, so a binding written without an explicit mode also
        /// writes changes back to its source.
        /// </summary>
        public static readonly BindableProperty PreloadedTextProperty =
            BindableProperty.Create(
                nameof(PreloadedText),
                typeof(string),
                typeof(HeadbandPreloadedView),
                string.Empty,
                BindingMode.TwoWay,
                propertyChanged: (bindable, oldValue, newValue) =>
                        ((HeadbandPreloadedView)bindable).UpdatePreloadedText((string)newValue));

        public static readonly BindableProperty IsContestedProperty =
            BindableProperty.Create(
                nameof(IsContested),
                typeof(bool),
                typeof(HeadbandPreloadedView),
                false,
                BindingMode.TwoWay,
                propertyChanged: (bindable, oldValue, newValue) =>
                        ((HeadbandPreloadedView)bindable).UpdateIsContested((bool)newValue));

        /// <summary>
        /// Despite its name, this property drives the inner PreloadedView's HorizontalOptions, not
        /// the HorizontalOptions of this view.
        /// </summary>
        public static readonly BindableProperty HorizontalAlignmentProperty =
            BindableProperty.Create(
                nameof(HorizontalAlignment),
                typeof(LayoutOptions),
                typeof(HeadbandPreloadedView),
                LayoutOptions.FillAndExpand,
                BindingMode.TwoWay,
                propertyChanged: (bindable, oldValue, newValue) =>
                        ((HeadbandPreloadedView)bindable).UpdateHorizontalAlignment(
                            (LayoutOptions)newValue));

        #endregion

        #region Instance properties

        public string PreloadedText
        {
            get => (string)GetValue(PreloadedTextProperty);
            set => SetValue(PreloadedTextProperty, value);
        }

        public bool IsContested
        {
            get => (bool)GetValue(IsContestedProperty);
            set => SetValue(IsContestedProperty, value);
        }

        public LayoutOptions HorizontalAlignment
        {
            get => (LayoutOptions)GetValue(HorizontalAlignmentProperty);
            set => SetValue(HorizontalAlignmentProperty, value);
        }

        #endregion

        #region Constructors

        public HeadbandPreloadedView()
        {
            InitializeComponent();

            // These calls pass the same values as the property defaults. Without them, the label,
            // colour and icon would keep whatever the XAML sets until a property changes to a
            // non-default value.
            UpdatePreloadedText(string.Empty);
            UpdateIsContested(false);
            UpdateHorizontalAlignment(LayoutOptions.FillAndExpand);
        }

        #endregion

        #region Instance methods

        private void UpdatePreloadedText(string text)
        {
            PreloadedLabel.Text = text;
        }

        private void UpdateIsContested(bool isContested)
        {
            // The background colour and the icon are always set together, so the two can't show
            // different states. The icon strings rely on ImageSource's implicit conversion from
            // string.
            if (isContested)
            {
                BackgroundColor = UIConstants.DAC_PRELOADED_CONTESTED_COLOR;
                PreloadedIcon.Source = "dac_preloaded_contested";
            }
            else
            {
                BackgroundColor = UIConstants.DAC_PRELOADED_COLOR;
                PreloadedIcon.Source = "dac_preloaded";
            }
        }

        private void UpdateHorizontalAlignment(LayoutOptions layoutOptions)
        {
            PreloadedView.HorizontalOptions = layoutOptions;
        }

        #endregion
    }
}
