/*
 * Wraps an inner Input text control and a CharactersCountLabel, both created by
 * InitializeComponent, in a StackLayout that offers a small text-area API. Each bindable property
 * pushes its new value onto Input from its property-changed callback, so Input holds the live
 * settings. When Input's text changes, the handler relays the event, cuts the text back to
 * MaxLength and refreshes a French remaining-characters counter. The counter is shown only when
 * MaxLength differs from int.MaxValue, the default that stands for no limit.
 */
using System;
using System.Runtime.CompilerServices;
using Xamarin.Forms;
using Xamarin.Forms.Internals;
using Xamarin.Forms.Xaml;
using NormeZo.UIComponents.Views.Labels;

namespace NormeZo.UIComponents.Controls.InputFields.Internals
{
    public partial class DSInputTextArea : StackLayout
    {
        /// <summary>
        /// The default int.MaxValue means unlimited. On change, the callback copies the limit to
        /// Input, shows the counter label only for a real limit, then rewrites the counter text so
        /// it matches the new limit at once, e.g. a limit of 100 with 40 characters typed shows 60
        /// left.
        /// </summary>
        public static readonly BindableProperty MaxLengthProperty =
            BindableProperty.Create(nameof(MaxLength),
                                    typeof(int),
                                    typeof(DSInputTextArea),
                                    int.MaxValue,
                                    BindingMode.OneWay,
                                    null,
                                    (bindable, oldValue, newValue) =>
                                    {
                                        ((DSInputTextArea)bindable).Input.MaxLength = (int)newValue;
                                        ((DSInputTextArea)bindable).CharactersCountLabel.IsVisible = int.MaxValue != (int)newValue;
                                        ((DSInputTextArea)bindable).UpdateCharacterCounterIfNeeded();
                                    });

        /// <summary>
        /// Like the other callbacks here, this one runs only when the value actually changes, so
        /// leaving the default keeps whatever Input got from its own declaration.
        /// </summary>
        public static readonly BindableProperty KeyboardProperty =
            BindableProperty.Create(nameof(Keyboard),
                                    typeof(Keyboard),
                                    typeof(DSInputTextArea),
                                    Keyboard.Text,
                                    BindingMode.OneWay,
                                    null,
                                    (bindable, oldValue, newValue) =>
                                    {
                                        ((DSInputTextArea)bindable).Input.Keyboard = (Keyboard)newValue;
                                    });

        public static readonly BindableProperty TextColorProperty =
            BindableProperty.Create(nameof(TextColor),
                                    typeof(Color),
                                    typeof(DSInputTextArea),
                                    Color.Black,
                                    BindingMode.OneWay,
                                    null,
                                    (bindable, oldValue, newValue) =>
                                    {
                                        ((DSInputTextArea)bindable).Input.TextColor = (Color)newValue;
                                    });
        public static readonly BindableProperty IsSpellCheckEnabledProperty =
            BindableProperty.Create(nameof(IsSpellCheckEnabled),
                                    typeof(bool),
                                    typeof(DSInputTextArea),
                                    true,
                                    BindingMode.OneWay,
                                    null,
                                    (bindable, oldValue, newValue) =>
                                    {
                                        ((DSInputTextArea)bindable).Input.IsSpellCheckEnabled = (bool)newValue;
                                    });

        /// <summary>
        /// OneTime mode means a binding to this property is read once and later source changes are
        /// not followed; direct sets still reach the callback.
        /// </summary>
        public static readonly BindableProperty IsTextPredictionEnabledProperty =
            BindableProperty.Create(nameof(IsTextPredictionEnabled),
                                    typeof(bool),
                                    typeof(DSInputTextArea),
                                    true,
                                    BindingMode.OneTime,
                                    null,
                                    (bindable, oldValue, newValue) =>
                                    {
                                        ((DSInputTextArea)bindable).Input.IsTextPredictionEnabled = (bool)newValue;
                                    });

        /// <summary>
        /// The value is copied to Input.FontSize unchecked, so any double, including the default,
        /// is passed on as given.
        /// </summary>
        public static readonly BindableProperty FontSizeProperty =
            BindableProperty.Create(nameof(FontSize),
                                    typeof(double),
                                    typeof(DSInputTextArea),
                                    -1d,
                                    BindingMode.OneWay,
                                    null,
                                    (bindable, oldValue, newValue) =>
                                    {
                                        ((DSInputTextArea)bindable).Input.FontSize = (double)newValue;
                                    });

        public static readonly BindableProperty IsVerticalScrollBarVisibleProperty =
            BindableProperty.Create(nameof(IsVerticalScrollBarVisible),
                                    typeof(bool),
                                    typeof(DSInputTextArea),
                                    true,
                                    BindingMode.OneWay,
                                    null,
                                    (bindable, oldValue, newValue) =>
                                    {
                                        ((DSInputTextArea)bindable).Input.IsVerticalScrollBarVisible = (bool)newValue;
                                    });

        /// <summary>
        /// Raised from Input_TextChanged with Input as the sender, before any truncation to
        /// MaxLength.
        /// </summary>
        public event EventHandler<TextChangedEventArgs> TextChanged;
        /// <summary>
        /// Relays Input's Completed event, keeping Input as the sender.
        /// </summary>
        public event EventHandler Completed;

        public DSInputTextArea()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Not a bindable property: it reads and writes Input.Text directly, so it cannot be a
        /// binding target.
        /// </summary>
        public string Text
        {
            get => Input.Text;
            set => Input.Text = value;
        }

        public int MaxLength
        {
            get => (int)GetValue(MaxLengthProperty);
            set => SetValue(MaxLengthProperty, value);
        }

        public Color TextColor
        {
            get => (Color)GetValue(TextColorProperty);
            set => SetValue(TextColorProperty, value);
        }

        public bool IsSpellCheckEnabled
        {
            get => (bool)GetValue(IsSpellCheckEnabledProperty);
            set => SetValue(IsSpellCheckEnabledProperty, value);
        }

        public bool IsVerticalScrollBarVisible
        {
            get => (bool)GetValue(IsVerticalScrollBarVisibleProperty);
            set => SetValue(IsVerticalScrollBarVisibleProperty, value);
        }

        public double FontSize
        {
            get => (double)GetValue(FontSizeProperty);
            set => SetValue(FontSizeProperty, value);
        }


        public bool IsTextPredictionEnabled
        {
            get => (bool)GetValue(IsTextPredictionEnabledProperty);
            set => SetValue(IsTextPredictionEnabledProperty, value);
        }

        public Keyboard Keyboard
        {
            get => (Keyboard)GetValue(KeyboardProperty);
            set => SetValue(KeyboardProperty, value);
        }

        /// <summary>
        /// Hides the inherited Focus and acts on Input instead; it does nothing when Input is
        /// missing or already focused, and returns no success flag.
        /// </summary>
        public void Focus()
        {
            if (Input != null && !Input.IsFocused)
            {
                Input.Focus();
            }
        }

        /// <summary>
        /// Reports Input's focus, not this layout's, and is false while Input is null.
        /// </summary>
        public bool IsFocused
        {
            get
            {
                return Input != null && Input.IsFocused;
            }
        }

        /// <summary>
        /// Subscribers see the text as typed, since the event fires before the cut. If the text is
        /// longer than MaxLength it is trimmed, e.g. 12 characters with MaxLength 10 keeps the
        /// first 10. The counter is refreshed last so it reflects the trimmed text.
        /// </summary>
        void Input_TextChanged(object sender, TextChangedEventArgs e)
        {
            TextChanged?.Invoke(sender, e);
            if (Input.Text != null && Input.Text.Length > MaxLength)
            {
                Input.Text = Input.Text.Remove(MaxLength);
            }

            UpdateCharacterCounterIfNeeded();
        }

        void Input_Completed(object sender, EventArgs e)
        {
            Completed?.Invoke(sender, e);
        }

        void Input_Focused(Object sender, FocusEventArgs e)
        {

        }

        void Input_Unfocused(Object sender, FocusEventArgs e)
        {

        }

        /// <summary>
        /// Subscriptions go straight to Input, so handlers get Input as the sender and must be
        /// removed with the same delegate; Input has to exist before a handler is added.
        /// </summary>
        public event EventHandler<FocusEventArgs> Focused
        {
            add
            {
                Input.Focused += value;
            }
            remove
            {
                Input.Focused -= value;
            }
        }

        public event EventHandler<FocusEventArgs> Unfocused
        {
            add
            {
                Input.Unfocused += value;
            }
            remove
            {
                Input.Unfocused -= value;
            }
        }

        /// <summary>
        /// Does nothing without a limit, which leaves the hidden label untouched. Null text counts
        /// as zero length.
        /// </summary>
        private void UpdateCharacterCounterIfNeeded()
        {
            if (MaxLength != int.MaxValue)
            {
                var charactersRemaining = 0;
                if (Input.Text != null)
                {
                    charactersRemaining = Input.Text.Length;
                }

                // The result is the limit minus the current length; with MaxLength 200 and 198
                // characters this is 2.
                var remainingChar = MaxLength - charactersRemaining;
                // Singular below 2, so 0 and 1 read as caractère restant, while 2 or more add the
                // s to both words.
                var plural = remainingChar < 2 ? "" : "s";
                CharactersCountLabel.Text = $"{remainingChar} caractère{plural} restant{plural}";
            }
        }
    }
}
