/*
 * A Xamarin.Forms composite control that groups a label, a warning image, a date picker with a
 * placeholder and an error message. Most bindable properties push their new value into a named
 * child view through a property-changed callback. The inner picker instead binds its Date,
 * IsDateDefined and Placeholder to this control's own properties. Changes to the label text or the
 * warning's visibility rebuild the label's accessible name, and a non-blank error message is shown
 * and given accessibility focus.
 */
using System;
using System.Collections.Generic;
using SeldeTo.Core.Component;
using prinevio.Sources.Res;
using prinevio.Sources.Utils.Accessibility;
using NormeZo.UIComponents.Utils.Accessibility;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace prinevio.Sources.Pages.Component
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class DateWithPlaceholderSelector : StackLayout
    {
        /// <summary>
        /// Setting the label also recomputes the accessible name, because that name is built from
        /// the label text. A binding declared without an explicit mode uses OneWayToSource, so it
        /// writes this value back to its source.
        /// </summary>
        public static readonly BindableProperty LabelProperty =
            BindableProperty.Create(nameof(Label), typeof(string), typeof(DateWithPlaceholderSelector), default(string), propertyChanged: (bindable, oldValue, newValue) =>
            {
                ((DateWithPlaceholderSelector)bindable).MyLabel.Text = (string)newValue;
                ((DateWithPlaceholderSelector)bindable).UpdateAccessibility();
            }, defaultBindingMode: BindingMode.OneWayToSource);

        /// <summary>
        /// Visibility feeds the accessible name: UpdateAccessibility adds the warning description
        /// only while the image is visible.
        /// </summary>
        public static readonly BindableProperty WarningIconIsVisibleProperty =
            BindableProperty.Create(nameof(WarningIconIsVisible), typeof(bool), typeof(DateWithPlaceholderSelector), default(bool), propertyChanged: (bindable, oldValue, newValue) =>
            {
                ((DateWithPlaceholderSelector)bindable).MyWarningImage.IsVisible = (bool)newValue;
                ((DateWithPlaceholderSelector)bindable).UpdateAccessibility();
            }, defaultBindingMode: BindingMode.OneWayToSource);

        /// <summary>
        /// Only swaps the image; it does not affect the accessible name.
        /// </summary>
        public static readonly BindableProperty WarningIconSourceProperty =
            BindableProperty.Create(nameof(WarningIconSource), typeof(ImageSource), typeof(DateWithPlaceholderSelector), default(ImageSource), propertyChanged: (bindable, oldValue, newValue) => { ((DateWithPlaceholderSelector)bindable).MyWarningImage.Source = (ImageSource)newValue; }, defaultBindingMode: BindingMode.OneWayToSource);

        /// <summary>
        /// Has no callback; it reaches the picker only through the binding set in the constructor.
        /// It defaults to an empty string.
        /// </summary>
        public static readonly BindableProperty PlaceholderTextProperty =
            BindableProperty.Create(nameof(PlaceholderText), typeof(string), typeof(DateWithPlaceholderSelector), string.Empty, defaultBindingMode: BindingMode.OneWay);

        /// <summary>
        /// Has no callback; the picker reads it through the constructor binding against this
        /// control.
        /// </summary>
        public static readonly BindableProperty DateProperty =
            BindableProperty.Create(nameof(Date), typeof(DateTime), typeof(DateWithPlaceholderSelector), default(DateTime),
                defaultBindingMode: BindingMode.OneWay);

        public static readonly BindableProperty IsDateDefinedProperty =
            BindableProperty.Create(nameof(IsDateDefined), typeof(bool), typeof(DateWithPlaceholderSelector), default(bool), defaultBindingMode: BindingMode.OneWay);

        /// <summary>
        ///     Allow to override only the clear date button text.
        /// </summary>
        public static readonly BindableProperty ClearButtonAccessibilityNameProperty =
            BindableProperty.Create(nameof(ClearButtonAccessibilityName), typeof(string), typeof(DateWithPlaceholderSelector), default(string), propertyChanged: (bindable, oldValue, newValue) => { ((DateWithPlaceholderSelector)bindable).MyDatePicker.ClearButtonAccessibilityName = (string)newValue; }, defaultBindingMode: BindingMode.OneWayToSource);

        /// <summary>
        /// Every change runs UpdateErrorMessage, which handles both showing and clearing the
        /// message.
        /// </summary>
        public static readonly BindableProperty ErrorMessageProperty =
            BindableProperty.Create(nameof(ErrorMessage), typeof(string), typeof(DateWithPlaceholderSelector), default(string), propertyChanged: (bindable, oldValue, newValue) => { ((DateWithPlaceholderSelector)bindable).UpdateErrorMessage((string)newValue); }, defaultBindingMode: BindingMode.OneWay);
        /// <summary>
        /// Forwarded directly to the picker's own Disabled property.
        /// </summary>
        public static readonly BindableProperty DisabledProperty =
            BindableProperty.Create(nameof(Disabled), typeof(bool), typeof(DateWithPlaceholderSelector), default(bool), propertyChanged: (bindable, oldValue, newValue) => { ((DateWithPlaceholderSelector)bindable).MyDatePicker.Disabled = (bool)newValue; }, defaultBindingMode: BindingMode.OneWayToSource);

        /// <summary>
        /// Raised whenever the inner picker loses focus, with this control as the sender.
        /// </summary>
        public event EventHandler<FocusEventArgs> Unfocused;

        public DateWithPlaceholderSelector()
        {
            // Must run first, because the named child views used below are only created here.
            InitializeComponent();

            // Makes the path strings in the following bindings resolve against this control's
            // properties.
            MyDatePicker.BindingContext = this;
            MyDatePicker.SetBinding(DatePickerWithPlaceholder.DateProperty, "Date");
            MyDatePicker.SetBinding(DatePickerWithPlaceholder.IsDateDefinedProperty, "IsDateDefined");
            MyDatePicker.SetBinding(DatePickerWithPlaceholder.PlaceholderProperty, nameof(PlaceholderText));
            MyDatePicker.Unfocused += (sender, e) => Unfocused?.Invoke(this, e);
            
            // Sets an initial accessible name from whatever text the XAML gave the label, in case
            // Label is never assigned.
            UpdateAccessibility();
        }

        private void UpdateAccessibility()
        {
            var titleDescription = MyLabel.Text;
            // For example, with the label "Birth date" and a visible warning, the name becomes
            // "Birth date" joined with the to-complete resource text. With the warning hidden, the
            // name is just the label text.
            if (MyWarningImage.IsVisible)
            {
                titleDescription = new List<string> { MyLabel.Text, AppResources.ToCompleteAccessibilityImageDescription }.Join();
            }
            AutomationProperties.SetName(MyLabel, titleDescription);
        }

        private void UpdateErrorMessage(string message)
        {
            // A null, empty or whitespace-only message hides the error text.
            var showErrorMessage = !string.IsNullOrWhiteSpace(message);
            MyErrorMessage.Text = message;
            MyErrorMessage.IsVisible = showErrorMessage;
            // The accessible name is the message after FindAndMakeDateAccessible, not the raw text
            // that is displayed.
            AutomationProperties.SetName(MyErrorMessage, message.FindAndMakeDateAccessible());
            if (showErrorMessage)
            {
                // Focus moves only when a message is shown, so clearing the error leaves focus
                // where it was.
                AccessibilityUtils.FocusOnElement(MyErrorMessage);
            }
        }

        #region Properties

        /// <summary>
        /// The CLR wrappers below only get and set the bindable properties. Any callback declared
        /// above still runs when they are set.
        /// </summary>
        public string Label
        {
            get => (string)GetValue(LabelProperty);
            set => SetValue(LabelProperty, value);
        }

        public bool WarningIconIsVisible
        {
            get => (bool)GetValue(WarningIconIsVisibleProperty);
            set => SetValue(WarningIconIsVisibleProperty, value);
        }

        public ImageSource WarningIconSource
        {
            get => (ImageSource)GetValue(WarningIconSourceProperty);
            set => SetValue(WarningIconSourceProperty, value);
        }

        public string PlaceholderText
        {
            get => (string)GetValue(PlaceholderTextProperty);
            set => SetValue(PlaceholderTextProperty, value);
        }

        public DateTime Date
        {
            get => (DateTime)GetValue(DateProperty);
            set => SetValue(DateProperty, value);
        }

        public bool IsDateDefined
        {
            get => (bool)GetValue(IsDateDefinedProperty);
            set => SetValue(IsDateDefinedProperty, value);
        }

        public string ClearButtonAccessibilityName
        {
            get => (string)GetValue(ClearButtonAccessibilityNameProperty);
            set => SetValue(ClearButtonAccessibilityNameProperty, value);
        }

        public string ErrorMessage
        {
            get => (string)GetValue(ErrorMessageProperty);
            set => SetValue(ErrorMessageProperty, value);
        }

        public bool Disabled
        {
            get => (bool)GetValue(DisabledProperty);
            set => SetValue(DisabledProperty, value);
        }

        #endregion
    }
}
