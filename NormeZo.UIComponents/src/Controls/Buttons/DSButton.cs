using System.Runtime.CompilerServices;
using Xamarin.Forms;
using NormeZo.UIComponents.Views.ContentViews;

namespace NormeZo.UIComponents.Controls.Buttons
{
    /// <summary>
    /// Base of the design-system buttons: a clickable view with a caption and a caption colour.
    /// Each subclass shows them in its own labels through UpdateText and UpdateTextColor.
    /// </summary>
    public abstract class DSButton : ClickableContentView
    {
        public static readonly BindableProperty TextProperty = BindableProperty.Create(nameof(Text), typeof(string), typeof(DSButton), default(string),
            propertyChanged: (bindable, oldValue, newValue) => ((DSButton)bindable).UpdateText((string)newValue));

        public static readonly BindableProperty TextColorProperty = BindableProperty.Create(nameof(TextColor), typeof(Color), typeof(DSButton), Color.Default,
            propertyChanged: (bindable, oldValue, newValue) => ((DSButton)bindable).UpdateTextColor((Color)newValue));

        public string Text
        {
            get => (string)GetValue(TextProperty);
            set => SetValue(TextProperty, value);
        }

        public Color TextColor
        {
            get => (Color)GetValue(TextColorProperty);
            set => SetValue(TextColorProperty, value);
        }

        protected virtual void UpdateText(string newValue)
        {
        }

        protected virtual void UpdateTextColor(Color newValue)
        {
        }

        /// <summary>
        /// The caption colour depends on IsEnabled, so it is applied again when that changes.
        /// </summary>
        protected override void OnPropertyChanged([CallerMemberName] string propertyName = null)
        {
            base.OnPropertyChanged(propertyName);

            if (propertyName == nameof(IsEnabled))
            {
                UpdateTextColor(TextColor);
            }
        }
    }
}
