/*
 * Draws a colored border around its content by padding itself and letting its own background show
 * through that padding. The component subscribes to the HighligthChanged event of whichever view
 * is bound to HighlightedView and switches the background between a highlight color and a default
 * color when that event fires.
 */
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using static prinevio.Sources.Pages.Constants.UIConstants;
namespace prinevio.Sources.Pages.Attestations.Component
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class HighlighterComponent : StackLayout
    {
        private int _thickness = 2;
        private Color _highlightColor = ATTESTATION_PERIOD_PAGE_ITEM_BORDER_COLOR;
        private Color _defaultColor = ATTESTATION_PERIOD_PAGE_BACKGROUND_COLOR;
        /// <summary>
        /// The change handler moves the event subscription from the old view to the new one.
        /// </summary>
        public static readonly BindableProperty HighlightedViewProperty = BindableProperty.Create(nameof(HighlightedView), typeof(IHighlightableView), typeof(HighlighterComponent), null, BindingMode.TwoWay, null, null, HandleHighlightedViewPropertyChanged);

        public HighlighterComponent()
        {
            InitializeComponent();
            // Padding is _thickness multiples of OnePixel, and that band is the only visible part
            // of the background, so it forms the border width.
            Padding = OnePixel * _thickness;
        }

        public IHighlightableView HighlightedView
        {
            get => (IHighlightableView)GetValue(HighlightedViewProperty);
            set => SetValue(HighlightedViewProperty, value);
        }

        private static void HandleHighlightedViewPropertyChanged(BindableObject bindable, object oldValue, object newValue)
        {
            var component = (HighlighterComponent)bindable;
            // Unsubscribing first means a replaced view can no longer recolor this component; a
            // null old or new value simply skips that step.
            if (oldValue is IHighlightableView oldView)
            {
                oldView.HighligthChanged -= component.HighlightChanged;
            }
            if (newValue is IHighlightableView newView)
            {
                newView.HighligthChanged += component.HighlightChanged;
            }
        }

        private void HighlightChanged(bool isHighlight)
        {
            // Only the background changes here; the padding stays fixed, so the border width never
            // changes with the highlight.
            if (isHighlight)
            {
                BackgroundColor = _highlightColor;
            }
            else
            {
                BackgroundColor = _defaultColor;
            }
        }
    }
}
