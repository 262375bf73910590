/*
 * Base label that adds two bindable properties: a line height and an underline flag.
 */
using Xamarin.Forms;

namespace NormeZo.UIComponents.Views.Labels
{
    public abstract class UIBaseLabel : Label
    {
        /// <summary>
        /// ExpandableTextView multiplies this by line counts to get heights, so its default of 0
        /// makes the collapsed height depend only on the overlay.
        /// </summary>
        public float LineHeight
        {
            get { return (float) GetValue(LineHeightProperty); }
            set { SetValue(LineHeightProperty, value); }
        }

        public bool TextUnderlined
        {
            get { return (bool) GetValue(TextUnderlinedProperty); }
            set { SetValue(TextUnderlinedProperty, value); }
        }

        public static readonly BindableProperty LineHeightProperty = BindableProperty.Create(nameof(LineHeight), typeof(float),
            typeof(UILabel), 0.0f);
        
        public static readonly BindableProperty TextUnderlinedProperty = BindableProperty.Create(nameof(TextUnderlined), typeof(bool),
            typeof(UILabel), false);
    }
}
