/*
 * Extends the Xamarin.Forms Button with three bindable properties: padding, a background color for
 * the pressed state, and a flag for a disabled visual state. Each is a static BindableProperty
 * with a CLR wrapper that reads and writes through GetValue and SetValue, so bindings, styles and
 * direct assignment all share one stored value. The class only stores these values and does not
 * apply them to layout or drawing itself.
 */
using Xamarin.Forms;

namespace NormeZo.Commons.Components
{
    public class ZaltevanButton : Xamarin.Forms.Button
    {
        /// <summary>
        /// The padding bindable property which is not yet supported by the Xamarin Forms Button
        /// <see https://forums.xamarin.com/discussion/13902/custom-button-renderer-label-padding-not-supported> here</see>
        /// </summary>
        public static readonly BindableProperty PaddingProperty =
            BindableProperty.Create(
                "Padding",
                typeof(Thickness),
                typeof(ZaltevanButton),
                new Thickness(0, 0, 0, 0),
                BindingMode.OneWay,
                null);

        /// <summary>
        /// The highlighted color while clicked
        /// </summary>
        public static readonly BindableProperty HighlightedBackgroundColorProperty =
            BindableProperty.Create("HighlightedBackgroundColor", typeof(Color), typeof(ZaltevanButton), Color.Default,
                                    BindingMode.OneWay);

        /// <summary>
        /// Check if button has a 'Disabled' visual state
        /// </summary>
        public static readonly BindableProperty HasDisabledStateProperty =
            BindableProperty.Create(
                nameof(HasDisabledState),
                typeof(bool),
                typeof(ZaltevanButton),
                true,
                BindingMode.OneWay);

        /// <summary>
        /// Defaults to zero on every side, as set in PaddingProperty.
        /// </summary>
        public Thickness Padding
        {
            get { return (Thickness)GetValue(PaddingProperty); }
            set { SetValue(PaddingProperty, value); }
        }

        /// <summary>
        /// Defaults to Color.Default, so an unset value stays distinguishable from any explicit
        /// color.
        /// </summary>
        public Color HighlightedBackgroundColor
        {
            get { return (Color)GetValue(HighlightedBackgroundColorProperty); }
            set { SetValue(HighlightedBackgroundColorProperty, value); }
        }

        /// <summary>
        /// Defaults to true, so the disabled state is on unless turned off.
        /// </summary>
        public bool HasDisabledState
        {
            get { return (bool)GetValue(HasDisabledStateProperty); }
            set { SetValue(HasDisabledStateProperty, value); }
        }
    }
}
