/*
 * Mirrors the bindable MessageText into MessageLabel and drives the whole view's visibility from
 * it, while the close command only hides the view.
 */
using Xamarin.Forms;
using NormeZo.Utils.Commands;

namespace prinevio.Sources.Pages.Component.MessageBar
{
    /// <summary>
    /// A warning bar shown while MessageText has text; the close button hides it until the text
    /// changes again.
    /// </summary>
    public partial class MessageBar : ContentView
    {
        public static readonly BindableProperty MessageTextProperty =
            BindableProperty.Create(nameof(MessageText), typeof(string), typeof(MessageBar), default(string), propertyChanged: (bindable, oldValue, newValue) =>
            {
                var messageBar = (MessageBar)bindable;
                messageBar.MessageLabel.Text = (string)newValue;
                // Blank or whitespace-only text hides the bar. Setting the same text again raises
                // no change, so a closed bar stays hidden until a different value arrives.
                messageBar.IsVisible = !string.IsNullOrWhiteSpace((string)newValue);
            });

        public MessageBar()
        {
            InitializeComponent();
            CloseButton.Command = new ExclusiveCommand(() => IsVisible = false);
        }

        public string MessageText
        {
            get => (string)GetValue(MessageTextProperty);
            set => SetValue(MessageTextProperty, value);
        }
    }
}
