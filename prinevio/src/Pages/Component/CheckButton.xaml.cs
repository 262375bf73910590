/*
 * Toggleable image button: a click or the CommandOnClick command flips IsChecked, and the
 * bindable-property callbacks redraw checkIcon from the checked or unchecked source. IsChecked
 * binds two-way by default, so a toggle is pushed back to a bound source. Changing either image
 * source re-applies the current state, so a swapped image shows at once.
 */
using System;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace prinevio.Sources.Pages.Component
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class CheckButton : StackLayout
    {
        private Command _commandOnClick;
        /// <summary>
        /// Created lazily on first access and then reused, so every click and any external caller
        /// execute the same Command instance.
        /// </summary>
        public Command CommandOnClick => _commandOnClick ?? (_commandOnClick = new Command(() =>
                                             {
                                                 IsChecked = !IsChecked;
                                             }));

        /// <summary>
        /// Passes null because the command's action takes no parameter.
        /// </summary>
        public void OnClicked(object sender, EventArgs args)
        {
            CommandOnClick.Execute(null);
        }

        /// <summary>
        /// Static so the bindable-property callbacks, which receive only the bindable object, can
        /// call it.
        /// </summary>
        static void UpdateCheckImage(bool isChecked, CheckButton checkButton)
        {
            checkButton.checkIcon.Source = isChecked ? checkButton.CheckedImageSource : checkButton.UncheckedImageSource;
        }

        public CheckButton()
        {
            InitializeComponent();
        }

        public ImageSource UncheckedImageSource
        {
            get => (ImageSource)GetValue(UncheckedImageSourceProperty);
            set => SetValue(UncheckedImageSourceProperty, value);
        }

        public ImageSource CheckedImageSource
        {
            get => (ImageSource)GetValue(CheckedImageSourceProperty);
            set => SetValue(CheckedImageSourceProperty, value);
        }

        public bool IsChecked
        {
            get => (bool)GetValue(IsCheckedProperty);
            set => SetValue(IsCheckedProperty, value);
        }

        public static readonly BindableProperty IsCheckedProperty = BindableProperty.Create(
            nameof(IsChecked),
            typeof(bool),
            typeof(CheckButton),
            default(bool),
            BindingMode.TwoWay,
            null,
            null,
            (bindable, oldValue, newValue) =>
            {
                // This lambda sits in the propertyChanging slot, so it runs before the new value
                // is stored; that is why it reads newValue instead of IsChecked, which still holds
                // the old state.
                var checkButton = (CheckButton)bindable;
                UpdateCheckImage((bool)newValue, checkButton);
            },
            null,
            null);

        public static readonly BindableProperty UncheckedImageSourceProperty = BindableProperty.Create(
            nameof(UncheckedImageSource),
            typeof(ImageSource),
            typeof(CheckButton),
            null,
            BindingMode.TwoWay,
            null,
            (bindable, oldValue, newValue) =>
            {
                // This lambda is the propertyChanged callback, so the new source is already stored
                // when UpdateCheckImage reads it.
                var checkButton = (CheckButton)bindable;
                UpdateCheckImage(checkButton.IsChecked, checkButton);
            },
            null,
            null,
            null);

        public static readonly BindableProperty CheckedImageSourceProperty = BindableProperty.Create(
            nameof(CheckedImageSource),
            typeof(ImageSource),
            typeof(CheckButton),
            null,
            BindingMode.TwoWay,
            null,
            (bindable, oldValue, newValue) =>
            {
                // Same as the unchecked source: runs after the new value is stored.
                var checkButton = (CheckButton)bindable;
                UpdateCheckImage(checkButton.IsChecked, checkButton);
            },
            null,
            null,
            null);

    }
}
