/*
 * A StackLayout that draws a colored band around its content: uniform padding leaves room at the
 * edges where the layout's own background shows. The background switches between a border color
 * and the page background color whenever the bound IHighlightableView raises its highlight event.
 * The HighlightedView property's change callback moves the event subscription from the old view to
 * the new one.
 */
using Xamarin.Forms;
using prinevio.Sources.Pages.Constants;
using Xamarin.Forms.Internals;

namespace prinevio.Sources.Pages.Attestations.WithPeriod.Component
{
    public partial class HighlighterComponent : StackLayout
    {
        private int _thickness = 2;
        private Color _highlightColor = UIConstants.ATTESTATION_PERIOD_PAGE_ITEM_BORDER_COLOR;
        private Color _defaultColor = UIConstants.ATTESTATION_PERIOD_PAGE_BACKGROUND_COLOR;

        public static BindableProperty HighlightedViewProperty = BindableProperty.Create(
            nameof(HighlightedView),
            typeof(IHighlightableView),
            typeof(HighlighterComponent),
            default(IHighlightableView),
            BindingMode.OneWay,
            default(BindableProperty.ValidateValueDelegate),
            default(BindableProperty.BindingPropertyChangedDelegate),
            HandleHighlightedViewPropertyChanged
        );

        public HighlighterComponent()
        {
            InitializeComponent();

            // Each edge gets _thickness times UIConstants.OnePixel, e.g. 2 * OnePixel; _thickness
            // is read only here, so changing it later has no effect.
            Padding = new Thickness(UIConstants.OnePixel * _thickness);
        }

        public IHighlightableView HighlightedView
        {
            get { return (IHighlightableView)GetValue(HighlightedViewProperty); }
            set { SetValue(HighlightedViewProperty, value); }
        }

        private static void HandleHighlightedViewPropertyChanged(BindableObject bindable, object oldValue, object newValue)
        {
            var component = (HighlighterComponent)bindable;
            var oldView = oldValue as IHighlightableView;
            if (oldView != null)
            {
                // Detaching the old view stops it from still recoloring this component after the
                // binding moves on.
                oldView.HighligthChanged -= component.HighlightChanged;
            }
            var newView = newValue as IHighlightableView;
            if (newView != null)
            {
                newView.HighligthChanged += component.HighlightChanged;
            }
        }

        /// <summary>
        /// Setting a view does not apply its current state, so the background keeps its earlier
        /// color until the first event arrives.
        /// </summary>
        private void HighlightChanged(bool isHighlight)
        {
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
