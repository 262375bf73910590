/*
 * Keeps a button in one of two states, selected or not, and decides which colours the base button
 * shows. Six plain colour properties and six nullable "Selected" colour properties are stored on
 * this class, and their change callbacks write the chosen value into the base button's property of
 * the same name. While IsSelected is true, a non-null Selected colour takes precedence over its
 * plain counterpart; a null one falls back to the plain colour. A change to IsSelected rewrites
 * all six base colours at once through OnPropertyChanged. The constructor installs a private
 * command that flips IsSelected and hands it to the base button as its Command.
 */
using System.Windows.Input;
using Xamarin.Forms;
using NormeZo.UIComponents.TypeConverters;

namespace NormeZo.UIComponents.Controls.Buttons
{
    public class ToggleButton : BasicButton
    {
        #region Fields

        /// <summary>
        /// Each of the six plain colour properties uses the same callback pattern: cast the
        /// bindable to ToggleButton and pass only the new value on. The base colour is written only
        /// if the button is unselected or has no Selected override for that slot.
        /// </summary>
        public static readonly BindableProperty BackgroundColorProperty =
            BindableProperty.Create(nameof(BackgroundColor), typeof(Color), typeof(ToggleButton), new Color(), BindingMode.OneWay, null,
                (bindable, oldValue, newValue) => (bindable as ToggleButton)?.OnBackgroundColorPropertyChanged((Color)newValue));

        public static readonly BindableProperty PressedBackgroundColorProperty =
            BindableProperty.Create(nameof(PressedBackgroundColor), typeof(Color), typeof(ToggleButton), new Color(), BindingMode.OneWay, null,
                (bindable, oldValue, newValue) => (bindable as ToggleButton)?.OnPressedBackgroundColorPropertyChanged((Color)newValue));

        public static readonly BindableProperty TextColorProperty =
            BindableProperty.Create(nameof(TextColor), typeof(Color), typeof(ToggleButton), new Color(), BindingMode.OneWay, null,
                (bindable, oldValue, newValue) => (bindable as ToggleButton)?.OnTextColorPropertyChanged((Color)newValue));

        public static readonly BindableProperty PressedTextColorProperty =
            BindableProperty.Create(nameof(PressedTextColor), typeof(Color), typeof(ToggleButton), new Color(), BindingMode.OneWay, null,
                (bindable, oldValue, newValue) => (bindable as ToggleButton)?.OnPressedTextColorPropertyChanged((Color)newValue));

        public static readonly BindableProperty BorderColorProperty =
            BindableProperty.Create(nameof(BorderColor), typeof(Color), typeof(ToggleButton), new Color(), BindingMode.OneWay, null,
                (bindable, oldValue, newValue) => (bindable as ToggleButton)?.OnBorderColorPropertyChanged((Color)newValue));

        public static readonly BindableProperty PressedBorderColorProperty =
            BindableProperty.Create(nameof(PressedBorderColor), typeof(Color), typeof(ToggleButton), new Color(), BindingMode.OneWay, null,
                (bindable, oldValue, newValue) => (bindable as ToggleButton)?.OnPressedBorderColorPropertyChanged((Color)newValue));

        /// <summary>
        /// The Selected colours are nullable with a null default, and null means "no override".
        /// Their callbacks only touch the base button while IsSelected is true.
        /// </summary>
        public static readonly BindableProperty SelectedBackgroundColorProperty =
            BindableProperty.Create(nameof(SelectedBackgroundColor), typeof(Color?), typeof(ToggleButton), null, BindingMode.OneWay, null,
                (bindable, oldValue, newValue) => (bindable as ToggleButton)?.OnSelectedBackgroundColorPropertyChanged((Color?)newValue));

        public static readonly BindableProperty SelectedPressedBackgroundColorProperty =
            BindableProperty.Create(nameof(SelectedPressedBackgroundColor), typeof(Color?), typeof(ToggleButton), null, BindingMode.OneWay, null,
                (bindable, oldValue, newValue) => (bindable as ToggleButton)?.OnSelectedPressedBackgroundColorPropertyChanged((Color?)newValue));

        public static readonly BindableProperty SelectedTextColorProperty =
            BindableProperty.Create(nameof(SelectedTextColor), typeof(Color?), typeof(ToggleButton), null, BindingMode.OneWay, null,
                (bindable, oldValue, newValue) => (bindable as ToggleButton)?.OnSelectedTextColorPropertyChanged((Color?)newValue));

        public static readonly BindableProperty SelectedPressedTextColorProperty =
            BindableProperty.Create(nameof(SelectedPressedTextColor), typeof(Color?), typeof(ToggleButton), null, BindingMode.OneWay, null,
                (bindable, oldValue, newValue) => (bindable as ToggleButton)?.OnSelectedPressedTextColorPropertyChanged((Color?)newValue));

        public static readonly BindableProperty SelectedBorderColorProperty =
            BindableProperty.Create(nameof(SelectedBorderColor), typeof(Color?), typeof(ToggleButton), null, BindingMode.OneWay, null,
                (bindable, oldValue, newValue) => (bindable as ToggleButton)?.OnSelectedBorderColorPropertyChanged((Color?)newValue));

        public static readonly BindableProperty SelectedPressedBorderColorProperty =
            BindableProperty.Create(nameof(SelectedPressedBorderColor), typeof(Color?), typeof(ToggleButton), null, BindingMode.OneWay, null,
                (bindable, oldValue, newValue) => (bindable as ToggleButton)?.OnSelectedPressedBorderColorPropertyChanged((Color?)newValue));

        /// <summary>
        /// IsSelected has no change callback of its own; OnPropertyChanged reacts to it instead.
        /// With TwoWay binding, a flip made by the toggle command is written back to the bound
        /// source.
        /// </summary>
        public static readonly BindableProperty IsSelectedProperty =
            BindableProperty.Create(nameof(IsSelected), typeof(bool), typeof(ToggleButton), false, BindingMode.TwoWay);

        /// <summary>
        /// This property is private and registered with BasicButton as its declaring type. Its
        /// callback copies every new value into base.Command, which is how the toggle command
        /// reaches the base button.
        /// </summary>
        static readonly BindableProperty CommandProperty = BindableProperty.Create(nameof(Command), typeof(ICommand), typeof(BasicButton),
                null, BindingMode.OneWay, null,
                (bindable, oldValue, newValue) => (bindable as ToggleButton)?.OnCommandPropertyChanged((ICommand)newValue));

        /// <summary>
        /// Like CommandProperty, a new value here is forwarded straight to base.CommandParameter.
        /// </summary>
        static readonly BindableProperty CommandParameterProperty = BindableProperty.Create(nameof(CommandParameter), typeof(object), typeof(BasicButton),
                null, BindingMode.OneWay, null,
                (bindable, oldValue, newValue) => (bindable as ToggleButton)?.OnCommandParameterPropertyChanged(newValue));

        #endregion

        #region Constructors

        public ToggleButton()
        {
            // Setting the private Command fires OnCommandPropertyChanged, which assigns this
            // toggle command to base.Command. Whenever the base button executes its command,
            // IsSelected flips.
            Command = new Command(() => ToggleSelectedState());
        }

        #endregion

        #region Properties

        /// <summary>
        /// This property hides the base member of the same name. It holds the unselected value,
        /// while base.BackgroundColor holds what is actually applied. The same split applies to the
        /// other five plain colours.
        /// </summary>
        public Color BackgroundColor
        {
            get { return (Color)GetValue(BackgroundColorProperty); }
            set { SetValue(BackgroundColorProperty, value); }
        }

        public Color PressedBackgroundColor
        {
            get { return (Color)GetValue(PressedBackgroundColorProperty); }
            set { SetValue(PressedBackgroundColorProperty, value); }
        }

        public Color TextColor
        {
            get { return (Color)GetValue(TextColorProperty); }
            set { SetValue(TextColorProperty, value); }
        }

        public Color PressedTextColor
        {
            get { return (Color)GetValue(PressedTextColorProperty); }
            set { SetValue(PressedTextColorProperty, value); }
        }

        public Color BorderColor
        {
            get { return (Color)GetValue(BorderColorProperty); }
            set { SetValue(BorderColorProperty, value); }
        }

        public Color PressedBorderColor
        {
            get { return (Color)GetValue(PressedBorderColorProperty); }
            set { SetValue(PressedBorderColorProperty, value); }
        }

        /// <summary>
        /// The type converter attribute governs how values such as XAML attribute strings are
        /// converted into this nullable colour. The other five Selected colours use it the same
        /// way.
        /// </summary>
        [TypeConverter(typeof(NullableColorTypeConvertor))]
        public Color? SelectedBackgroundColor
        {
            get { return (Color?)GetValue(SelectedBackgroundColorProperty); }
            set { SetValue(SelectedBackgroundColorProperty, value); }
        }

        [TypeConverter(typeof(NullableColorTypeConvertor))]
        public Color? SelectedPressedBackgroundColor
        {
            get { return (Color?)GetValue(SelectedPressedBackgroundColorProperty); }
            set { SetValue(SelectedPressedBackgroundColorProperty, value); }
        }

        [TypeConverter(typeof(NullableColorTypeConvertor))]
        public Color? SelectedTextColor
        {
            get { return (Color?)GetValue(SelectedTextColorProperty); }
            set { SetValue(SelectedTextColorProperty, value); }
        }

        [TypeConverter(typeof(NullableColorTypeConvertor))]
        public Color? SelectedPressedTextColor
        {
            get { return (Color?)GetValue(SelectedPressedTextColorProperty); }
            set { SetValue(SelectedPressedTextColorProperty, value); }
        }

        [TypeConverter(typeof(NullableColorTypeConvertor))]
        public Color? SelectedBorderColor
        {
            get { return (Color?)GetValue(SelectedBorderColorProperty); }
            set { SetValue(SelectedBorderColorProperty, value); }
        }

        [TypeConverter(typeof(NullableColorTypeConvertor))]
        public Color? SelectedPressedBorderColor
        {
            get { return (Color?)GetValue(SelectedPressedBorderColorProperty); }
            set { SetValue(SelectedPressedBorderColorProperty, value); }
        }

        public bool IsSelected
        {
            get { return (bool)GetValue(IsSelectedProperty); }
            set { SetValue(IsSelectedProperty, value); }
        }

        /// <summary>
        /// Command has no access modifier, so it is private. Outside code cannot replace the toggle
        /// command through this property.
        /// </summary>
        ICommand Command
        {
            get { return (ICommand)GetValue(CommandProperty); }
            set { SetValue(CommandProperty, value); }
        }

        object CommandParameter
        {
            get { return GetValue(CommandParameterProperty); }
            set { SetValue(CommandParameterProperty, value); }
        }

        #endregion

        #region Methods

        /// <summary>
        /// The base handler runs first so normal change notification still happens. Only an
        /// IsSelected change causes all six base colours to be applied again; other property names
        /// pass through unchanged.
        /// </summary>
        protected override void OnPropertyChanged(string propertyName = null)
        {
            base.OnPropertyChanged(propertyName);

            if (propertyName == nameof(IsSelected))
            {
                if (IsSelected)
                {
                    SetSelectedState();
                    return;
                }
                SetUnSelectedState();
            }
        }

        /// <summary>
        /// Example: with IsSelected true and SelectedBackgroundColor set to red, setting
        /// BackgroundColor to blue skips this branch, so the base stays red. When IsSelected later
        /// becomes false, SetUnSelectedState applies the stored blue.
        /// </summary>
        void OnBackgroundColorPropertyChanged(Color newValue)
        {
            if (!IsSelected || !SelectedBackgroundColor.HasValue)
            {
                base.BackgroundColor = newValue;
            }
        }

        void OnBorderColorPropertyChanged(Color newValue)
        {
            if (!IsSelected || !SelectedBorderColor.HasValue)
            {
                base.BorderColor = newValue;
            }
        }

        /// <summary>
        /// This runs when the constructor sets Command, so base.Command ends up holding the toggle
        /// command.
        /// </summary>
        void OnCommandPropertyChanged(ICommand newValue)
        {
            base.Command = newValue;
        }

        void OnCommandParameterPropertyChanged(object newValue)
        {
            base.CommandParameter = newValue;
        }

        /// <summary>
        /// The pressed variants follow the same rule as the normal ones, each checked against its
        /// own Selected override.
        /// </summary>
        void OnPressedBackgroundColorPropertyChanged(Color newValue)
        {
            if (!IsSelected || !SelectedPressedBackgroundColor.HasValue)
            {
                base.PressedBackgroundColor = newValue;
            }
        }

        void OnPressedBorderColorPropertyChanged(Color newValue)
        {
            if (!IsSelected || !SelectedPressedBorderColor.HasValue)
            {
                base.PressedBorderColor = newValue;
            }
        }

        void OnPressedTextColorPropertyChanged(Color newValue)
        {
            if (!IsSelected || !SelectedPressedTextColor.HasValue)
            {
                base.PressedTextColor = newValue;
            }
        }

        /// <summary>
        /// If the override is cleared to null while selected, the base falls back to the plain
        /// BackgroundColor. While unselected, the new value is only stored and is applied on the
        /// next switch to the selected state.
        /// </summary>
        void OnSelectedBackgroundColorPropertyChanged(Color? newValue)
        {
            if (IsSelected)
            {
                base.BackgroundColor = newValue ?? BackgroundColor;
            }
        }

        void OnSelectedBorderColorPropertyChanged(Color? newValue)
        {
            if (IsSelected)
            {
                base.BorderColor = newValue ?? BorderColor;
            }
        }

        void OnSelectedPressedBackgroundColorPropertyChanged(Color? newValue)
        {
            if (IsSelected)
            {
                base.PressedBackgroundColor = newValue ?? PressedBackgroundColor;
            }
        }

        void OnSelectedPressedBorderColorPropertyChanged(Color? newValue)
        {
            if (IsSelected)
            {
                base.PressedBorderColor = newValue ?? PressedBorderColor;
            }
        }

        void OnSelectedPressedTextColorPropertyChanged(Color? newValue)
        {
            if (IsSelected)
            {
                base.PressedTextColor = newValue ?? PressedTextColor;
            }
        }

        void OnSelectedTextColorPropertyChanged(Color? newValue)
        {
            if (IsSelected)
            {
                base.TextColor = newValue ?? TextColor;
            }
        }

        void OnTextColorPropertyChanged(Color newValue)
        {
            if (!IsSelected || !SelectedTextColor.HasValue)
            {
                base.TextColor = newValue;
            }
        }

        /// <summary>
        /// Each of the six base colours takes its Selected override when present and otherwise the
        /// matching plain colour. This is the same rule the individual callbacks apply one slot at
        /// a time.
        /// </summary>
        void SetSelectedState()
        {
            base.BackgroundColor = SelectedBackgroundColor ?? BackgroundColor;
            base.PressedBackgroundColor = SelectedPressedBackgroundColor ?? PressedBackgroundColor;

            base.TextColor = SelectedTextColor ?? TextColor;
            base.PressedTextColor = SelectedPressedTextColor ?? PressedTextColor;

            base.BorderColor = SelectedBorderColor ?? BorderColor;
            base.PressedBorderColor = SelectedPressedBorderColor ?? PressedBorderColor;
        }

        /// <summary>
        /// The Selected overrides are ignored here, so every base colour goes back to its plain
        /// stored value, even if that value has never been set explicitly.
        /// </summary>
        void SetUnSelectedState()
        {
            base.BackgroundColor = BackgroundColor;
            base.PressedBackgroundColor = PressedBackgroundColor;

            base.TextColor = TextColor;
            base.PressedTextColor = PressedTextColor;

            base.BorderColor = BorderColor;
            base.PressedBorderColor = PressedBorderColor;
        }

        /// <summary>
        /// Writing IsSelected goes through SetValue, which raises OnPropertyChanged and so
        /// recolours the button. Through the TwoWay binding, the new value is also pushed to any
        /// bound source.
        /// </summary>
        void ToggleSelectedState()
        {
            IsSelected = !IsSelected;
        }

        #endregion
    }
}
