/*
 * Extends the Xamarin.Forms Entry with bindable properties for placeholder font, border, clear
 * button, return key, focusability, an iOS toolbar flag, disabled styling and an accessible
 * placeholder, all declared with two-way default binding. The cursor position and the Cleared
 * event are bridged through internal delegates and the internal ClearPressed method, so only code
 * in this assembly can supply or trigger them. Setting Disabled runs DisabledEntry through a
 * property-changed callback, which toggles IsEnabled, swaps the background colour and hides the
 * clear button. The ClearButtonMode callback and DisabledEntry share _savedClearButtonMode so that
 * re-enabling returns the clear button to the mode last chosen.
 */
using System;
using Xamarin.Forms;
using NormeZo.Commons.Components.Enum;

namespace NormeZo.Commons.Components
{
    public class ZaltevanEntry : Entry
    {
        /// <summary>
        /// Holds the clear-button mode to restore on re-enable; the ClearButtonModeProperty
        /// callback overwrites it on every change, and DisabledEntry reads it.
        /// </summary>
        ClearButtonMode _savedClearButtonMode;
        Color _savedBackgroundColor;

        /// <summary>
        /// Starts with an empty handler so ClearPressed can invoke the event without a null check,
        /// even when no subscriber is attached.
        /// </summary>
        public event EventHandler Cleared = (e, n) => { };

        internal void ClearPressed() => Cleared(this, EventArgs.Empty);
        /// <summary>
        /// These delegates are internal and start as null; until code in this assembly assigns
        /// them, CursorPosition has nothing to read or write.
        /// </summary>
        internal Func<int> GetCursorPosition { get; set; }
        internal Action<int> SetCursorPosition { get; set; }

        /// <summary>
        /// Reads 0 when no getter delegate is set, and a write is silently dropped when no setter
        /// delegate is set.
        /// </summary>
        public int CursorPosition
        {
            get => GetCursorPosition != null ? GetCursorPosition() : 0;
            set => SetCursorPosition?.Invoke(value);
        }

        public ZaltevanEntry()
        {
            // At construction this reads the property's default, WHILE_EDITING, which
            // DisabledEntry restores if Disabled becomes false before any mode is set.
            _savedClearButtonMode = ClearButtonMode;
            // The background colour is captured here and again each time the field is disabled.
            // Re-enabling restores the last captured value.
            _savedBackgroundColor = BackgroundColor;
        }

        /// <summary>
        /// Runs from the Disabled callback with the new value. Example: a red field set to Disabled
        /// = true stores red, shows DisabledBackgroundColor and switches the clear button to NEVER;
        /// Disabled = false then shows red again and puts the earlier mode back.
        /// </summary>
        void DisabledEntry(bool disabled)
        {
            IsEnabled = !disabled;
            if (disabled)
                _savedBackgroundColor = BackgroundColor;
            // A BackgroundColor assigned while the field is disabled is overwritten by the saved
            // colour on re-enable, so that assignment is lost.
            BackgroundColor = disabled ? DisabledBackgroundColor : _savedBackgroundColor;
            // Setting NEVER here also runs the ClearButtonMode callback, which stores NEVER as the
            // saved mode, so the previous saved mode is put back afterwards.
            var savedMode = _savedClearButtonMode;
            // A mode assigned while disabled takes effect at once, because the callback stores it
            // and this line only runs on a change of Disabled; that mode is then the one kept on
            // re-enable.
            ClearButtonMode = disabled ? ClearButtonMode.NEVER : savedMode;
            _savedClearButtonMode = savedMode;
        }

        public string PlaceholderFontFamily
        {
            get { return (string)GetValue(PlaceholderFontFamilyProperty); }
            set { SetValue(PlaceholderFontFamilyProperty, value); }
        }

        public FontAttributes PlaceholderFontAttributes
        {
            get { return (FontAttributes)GetValue(PlaceholderFontAttributesProperty); }
            set { SetValue(PlaceholderFontAttributesProperty, value); }
        }

        public double BorderWidth
        {
            get { return (double)GetValue(BorderWidthProperty); }
            set { SetValue(BorderWidthProperty, value); }
        }

        public double BorderRadius
        {
            get { return (double)GetValue(BorderRadiusProperty); }
            set { SetValue(BorderRadiusProperty, value); }
        }

        public Color BorderColor
        {
            get { return (Color)GetValue(BorderColorProperty); }
            set { SetValue(BorderColorProperty, value); }
        }

        public bool IsSuggestionEnabled
        {
            get { return (bool)GetValue(IsSuggestionEnabledProperty); }
            set { SetValue(IsSuggestionEnabledProperty, value); }
        }

        public ReturnKeyType ReturnKeyType
        {
            get { return (ReturnKeyType)GetValue(ReturnKeyTypeProperty); }
            set { SetValue(ReturnKeyTypeProperty, value); }
        }

        public ImageSource ClearButtonSource
        {
            get { return (ImageSource)GetValue(ClearButtonSourceProperty); }
            set { SetValue(ClearButtonSourceProperty, value); }
        }

        public ClearButtonMode ClearButtonMode
        {
            get { return (ClearButtonMode)GetValue(ClearButtonModeProperty); }
            set { SetValue(ClearButtonModeProperty, value); }
        }

        public bool IsFocusable
        {
            get { return (bool)GetValue(IsFocusableProperty); }
            set { SetValue(IsFocusableProperty, value); }
        }

        public bool IosToolBarWithCloseButtonVisible
        {
            get { return (bool)GetValue(IosToolBarWithCloseButtonVisibleProperty); }
            set { SetValue(IosToolBarWithCloseButtonVisibleProperty, value); }
        }
        /// <summary>
        /// Separate from the inherited IsEnabled: setting IsEnabled directly does not update this
        /// flag or the background colour.
        /// </summary>
        public bool Disabled
        {
            get => (bool)GetValue(DisabledProperty);
            set => SetValue(DisabledProperty, value);
        }

        public Color DisabledBackgroundColor
        {
            get => (Color)GetValue(DisabledBackgroundColorProperty);
            set => SetValue(DisabledBackgroundColorProperty, value);
        }

        public string AccessiblePlaceholder
        {
            get => (string)GetValue(AccessiblePlaceholderProperty);
            set => SetValue(AccessiblePlaceholderProperty, value);
        }

        #region Properties

        public static readonly BindableProperty PlaceholderFontFamilyProperty = BindableProperty.Create(
            "PlaceholderFontFamily", typeof(string), typeof(ZaltevanEntry), string.Empty, BindingMode.TwoWay);

        public static readonly BindableProperty PlaceholderFontAttributesProperty = BindableProperty.Create(
            "PlaceholderFontAttributes", typeof(FontAttributes), typeof(ZaltevanEntry), FontAttributes.None, BindingMode.TwoWay);

        public static readonly BindableProperty BorderWidthProperty = BindableProperty.Create(
            "BorderWidth", typeof(double), typeof(ZaltevanEntry), 0.0, BindingMode.TwoWay);

        public static readonly BindableProperty BorderRadiusProperty = BindableProperty.Create(
            "BorderRadius", typeof(double), typeof(ZaltevanEntry), 0.0, BindingMode.TwoWay);

        public static readonly BindableProperty BorderColorProperty = BindableProperty.Create(
            "BorderColor", typeof(Color), typeof(ZaltevanEntry), Color.Transparent, BindingMode.TwoWay);

        /// <summary>
        /// The default ImageSource is created once, when the type initializes, and that same object
        /// is the default for every entry that sets no source of its own.
        /// </summary>
        public static readonly BindableProperty ClearButtonSourceProperty = BindableProperty.Create(
            "ClearButtonSource", typeof(ImageSource), typeof(ZaltevanEntry), ImageSource.FromFile("default_field_icon_reset_research.png"), BindingMode.TwoWay);

        /// <summary>
        /// The callback keeps the saved mode in step with every change, including the NEVER that
        /// DisabledEntry applies.
        /// </summary>
        public static readonly BindableProperty ClearButtonModeProperty = BindableProperty.Create(
            "ClearButtonMode", typeof(ClearButtonMode), typeof(ZaltevanEntry), ClearButtonMode.WHILE_EDITING,
            BindingMode.TwoWay, null, (bindable, oldValue, newValue) => ((ZaltevanEntry)bindable)._savedClearButtonMode = (ClearButtonMode)newValue);

        public static readonly BindableProperty IsFocusableProperty = BindableProperty.Create(
            "IsFocusable", typeof(bool), typeof(ZaltevanEntry), true, BindingMode.TwoWay);

        public static readonly BindableProperty IsSuggestionEnabledProperty = BindableProperty.Create(
            "IsSuggestionEnabled", typeof(bool), typeof(ZaltevanEntry), true, BindingMode.TwoWay);

        public static readonly BindableProperty ReturnKeyTypeProperty = BindableProperty.Create(
            "ReturnKeyType", typeof(ReturnKeyType), typeof(ZaltevanEntry), ReturnKeyType.SEARCH, BindingMode.TwoWay);

        public static readonly BindableProperty IosToolBarWithCloseButtonVisibleProperty = BindableProperty.Create(
            "IosToolBarWithCloseButtonVisible", typeof(bool), typeof(ZaltevanEntry), false, BindingMode.TwoWay);
        
        /// <summary>
        /// The callback passes the new value to DisabledEntry, which does the enabling, colouring
        /// and clear-button work.
        /// </summary>
        public static readonly BindableProperty DisabledProperty = BindableProperty.Create(
            "Disabled", typeof(bool), typeof(ZaltevanEntry), false, BindingMode.TwoWay, null, (bindable, oldValue, newValue) => ((ZaltevanEntry)bindable).DisabledEntry((bool)newValue));

        public static readonly BindableProperty DisabledBackgroundColorProperty = BindableProperty.Create(
            "DisabledBackgroundColor", typeof(Color), typeof(ZaltevanEntry), Color.FromHex("#F6F6F6"), BindingMode.TwoWay);
        
        /// <summary>
        /// Defaults to null, unlike PlaceholderFontFamily, which defaults to an empty string.
        /// </summary>
        public static readonly BindableProperty AccessiblePlaceholderProperty = BindableProperty.Create(
            "AccessiblePlaceholder", typeof(string), typeof(ZaltevanEntry), null, BindingMode.TwoWay);

        #endregion
    }
}
