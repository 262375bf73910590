/*
 * Colors an Entry's text from a validity flag that is supplied from outside, since it never tests
 * the text itself and only reacts to the bound IsValid value. When the entry loses focus or
 * completes, CheckIfInvalid copies the inverse of IsValid into the read-only ShowMessage and
 * paints ErrorColor if the value is invalid. Later, when IsValid turns true while ShowMessage is
 * set, OnPropertyChanged clears the message and paints ValidColor. The attached Entry is kept in
 * Bindable between OnAttachedTo and OnDetachingFrom so the property-change path can reach it.
 */
using System;
using Xamarin.Forms;

namespace NormeZo.Forms.Extras.Behaviors
{
    public class EntryErrorHighlighter : Behavior<Entry>
    {
        /// <summary>
        /// Holds the attached Entry so OnPropertyChanged, which receives no entry, can recolor it;
        /// it is null before attach and after detach.
        /// </summary>
        private Entry Bindable { get; set; }

        public static readonly BindableProperty IsValidProperty
            = BindableProperty.Create(nameof(IsValid), typeof(bool), typeof(EntryErrorHighlighter), false, BindingMode.OneWay);

        public bool IsValid
        {
            get => (bool)GetValue(IsValidProperty);
            set => SetValue(IsValidProperty, value);
        }

        /// <summary>
        /// ShowMessage can be read through ShowMessageProperty, but only this behavior can write
        /// it, through this private key.
        /// </summary>
        private static readonly BindablePropertyKey ShowMessagePropertyKey
            = BindableProperty.CreateReadOnly(nameof(ShowMessage), typeof(bool), typeof(EntryErrorHighlighter), false);

        public static readonly BindableProperty ShowMessageProperty
            = ShowMessagePropertyKey.BindableProperty;

        public bool ShowMessage
        {
            get => (bool)GetValue(ShowMessageProperty);
            private set => SetValue(ShowMessagePropertyKey, value);
        }

        public static readonly BindableProperty ValidColorProperty
            = BindableProperty.Create(nameof(ValidColor), typeof(Color), typeof(EntryErrorHighlighter), Color.Green, BindingMode.OneWay);

        /// <summary>
        /// Gets or sets the text color when the entry's text value is valid
        /// </summary>
        /// <value>The valid color.</value>
        public Color ValidColor
        {
            get => (Color) GetValue(ValidColorProperty);
            set => SetValue(ValidColorProperty, value);
        }

        public static readonly BindableProperty ErrorColorProperty
            = BindableProperty.Create(nameof(ErrorColor), typeof(Color), typeof(EntryErrorHighlighter), Color.Red, BindingMode.OneWay);

        /// <summary>
        /// Gets or sets the text color when the entry's text value is invalid.
        /// </summary>
        /// <value>The invalid color.</value>
        public Color ErrorColor
        {
            get => (Color) GetValue(ErrorColorProperty);
            set => SetValue(ErrorColorProperty, value);
        }

        protected override void OnAttachedTo(Entry bindable)
        {
            base.OnAttachedTo(bindable);
            Bindable = bindable;
            Bindable.Unfocused += HandleOnBindableUnfocused;
            Bindable.Completed += HandleOnBindableCompleted;
        }
        protected override void OnDetachingFrom(Entry bindable)
        {
            base.OnDetachingFrom(bindable);
            // Handlers are removed before Bindable is set to null, because the removal goes
            // through Bindable.
            Bindable.Unfocused -= HandleOnBindableUnfocused;
            Bindable.Completed -= HandleOnBindableCompleted;
            Bindable = null;
        }

        protected override void OnPropertyChanged(string propertyName = null)
        {
            base.OnPropertyChanged(propertyName);

            // Acts only when IsValid changes to true while an error is shown; a change to false,
            // or to true while no message is shown, leaves the color alone until the next unfocus
            // or completion.
            if (propertyName.Equals(IsValidProperty.PropertyName)
                && Bindable != null
                && IsValid
                && ShowMessage)
            {
                ShowMessage = false;
                Bindable.TextColor = ValidColor;
            }
        }

        void HandleOnBindableUnfocused(object sender, FocusEventArgs args)
        {
            CheckIfInvalid();
        }

        void HandleOnBindableCompleted(object sender, EventArgs args)
        {
            CheckIfInvalid();
        }

        private void CheckIfInvalid()
        {
            // A valid value only clears ShowMessage here, and turning the text back to ValidColor
            // is left to OnPropertyChanged when IsValid flips.
            ShowMessage = !IsValid;
            if (!IsValid) {
                Bindable.TextColor = ErrorColor;
            }
        }

    }
}
