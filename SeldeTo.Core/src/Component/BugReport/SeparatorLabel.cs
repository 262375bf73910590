/*
 * Places a light grey BoxView one unit high and a centred Label in the same Grid cell, so the text
 * sits over the middle of the line. The Text bindable property copies each new value into the
 * label.
 */
using Xamarin.Forms;

namespace SeldeTo.Core.Component.BugReport
{
    /// <summary>
    /// Horizontal separator line with a text centred over it.
    /// </summary>
    public class SeparatorLabel : Grid
    {
        private readonly Label _label;

        public static readonly BindableProperty TextProperty =
            BindableProperty.Create(nameof(Text), typeof(string), typeof(SeparatorLabel), null,
                propertyChanged: (bindable, oldValue, newValue) => ((SeparatorLabel)bindable)._label.Text = (string)newValue);

        public SeparatorLabel()
        {
            _label = new Label
            {
                HorizontalOptions = LayoutOptions.Center,
                VerticalOptions = LayoutOptions.Center
            };

            // Added before the label, so the label is drawn on top of the line. Both use row 0 and
            // column 0 by default.
            Children.Add(new BoxView { HeightRequest = 1, Color = Color.LightGray, VerticalOptions = LayoutOptions.Center });
            Children.Add(_label);
        }

        public string Text
        {
            get { return (string)GetValue(TextProperty); }
            set { SetValue(TextProperty, value); }
        }
    }
}
