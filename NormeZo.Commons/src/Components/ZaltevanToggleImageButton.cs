/*
 * Makes an image button that shows one of two images according to a boolean Toggle. The button's
 * Command flips Toggle. The setter stores a changed value and raises ButtonToggled, and
 * OnPropertyChanged picks the matching image when Toggle or either image source changes. Because
 * ToggleProperty binds two-way by default, a bound source can both set the state and receive
 * changes made by clicks.
 */
using System;
using Xamarin.Forms;

namespace NormeZo.Commons.Components
{
    public class ZaltevanToggleImageButton : ZaltevanImageButton
    {
        private Command _clickCommand;

        /// <summary>
        /// Starts with an empty handler so it can be invoked without a null check;
        /// ResetButtonToggledEventSubscriptions drops every subscriber by putting an empty handler
        /// back.
        /// </summary>
        public event Action<bool> ButtonToggled = e => { };

        public ZaltevanToggleImageButton()
        {
            // ClickCommand is created on this first access. UpdateImage then sets Source to the
            // deactivated image, which stays null until one is assigned.
            Command = ClickCommand;
            UpdateImage();
        }

        public void ResetButtonToggledEventSubscriptions() => ButtonToggled = e => { };

        public static readonly BindableProperty ToggleProperty =
            BindableProperty.Create(
                propertyName: "Toggle",
                returnType: typeof(bool),
                declaringType: typeof(ZaltevanToggleImageButton),
                defaultValue: false,
                defaultBindingMode: BindingMode.TwoWay);

        public static readonly BindableProperty ActivatedImageSourceProperty =
            BindableProperty.Create(
                propertyName: nameof(ActivatedImageSource),
                returnType: typeof(ImageSource),
                declaringType: typeof(ZaltevanToggleImageButton));

        public static readonly BindableProperty DeactivatedImageSourceProperty =
            BindableProperty.Create(
                propertyName: nameof(DeactivatedImageSource),
                returnType: typeof(ImageSource),
                declaringType: typeof(ZaltevanToggleImageButton));

        public ImageSource ActivatedImageSource
        {
            get => (ImageSource)GetValue(ActivatedImageSourceProperty);
            set
            {
                if (!ReferenceEquals(ActivatedImageSource, value))
                {
                    SetValue(ActivatedImageSourceProperty, value);
                }
            }
        }

        public ImageSource DeactivatedImageSource
        {
            get => (ImageSource)GetValue(DeactivatedImageSourceProperty);
            set
            {
                if (!ReferenceEquals(DeactivatedImageSource, value))
                {
                    SetValue(DeactivatedImageSourceProperty, value);
                }
            }
        }

        public bool Toggle
        {
            get => (bool)GetValue(ToggleProperty);
            set
            {
                // Only a real change is stored and announced. A value set through a binding goes
                // straight to SetValue, so it still updates the image through OnPropertyChanged
                // but does not raise ButtonToggled.
                if (Toggle != value)
                {
                    SetValue(ToggleProperty, value);
                    ButtonToggled(value);
                }
            }
        }

        protected override void OnPropertyChanged(string propertyName = null)
        {
            base.OnPropertyChanged(propertyName);

            // A null name signals that any property may have changed, so the image is refreshed
            // then too. Setting Source inside UpdateImage reports a different name and so does not
            // loop back here.
            if (propertyName == null || propertyName.Equals(ToggleProperty.PropertyName) ||
                propertyName.Equals(ActivatedImageSourceProperty.PropertyName) ||
                propertyName.Equals(DeactivatedImageSourceProperty.PropertyName))
            {
                UpdateImage();
            }
        }

        /// <summary>
        /// Created lazily and cached in _clickCommand, so repeated reads return the same command
        /// instance.
        /// </summary>
        private Command ClickCommand => _clickCommand ?? (_clickCommand = new Command(() => { Toggle = !Toggle; }));

        private void UpdateImage() => Source = Toggle ? ActivatedImageSource : DeactivatedImageSource;
    }
}
