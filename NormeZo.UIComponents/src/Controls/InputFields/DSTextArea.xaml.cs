/*
 * Wraps a multi-line text input in the shared DSInputField chrome. The constructor hides the
 * right-side button, pads the absolute layout and places InputLayout from InputHeight, and any
 * later change to InputHeight repeats that placement through its property-changed callback. Each
 * bindable property is mirrored onto the inner Input control from its callback, while
 * Input_TextChanged copies typed text back into Text, so Text and Input.Text follow each other in
 * both directions. Focus and typing events refresh the colors and, when the field name sits at the
 * bottom, play the focus animation.
 */
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using NormeZo.UIComponents.Controls.InputFields.Internals;
using System;


namespace NormeZo.UIComponents.Controls.InputFields
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class DSTextArea : DSInputField
    {
        /// <summary>
        /// Static initializers run in textual order within this file, so these constants must stay
        /// above the BindableProperty fields; InputHeightProperty reads FIRST_ROW_HEIGHT as its
        /// default and would get 0 if declared first.
        /// </summary>
        private static readonly double FIRST_ROW_HEIGHT = 112;
        /// <summary>
        /// Top offset of InputLayout inside the absolute layout; it is also subtracted from the
        /// input height so the layout stays within the row.
        /// </summary>
        private static readonly double INPUT_Y_OFFSET = 24; //96 / 4
        private static readonly double DEFAULT_TOP_PADDING = 8;
        private static readonly double DEFAULT_BOTTOM_PADDING = 0;
        private static readonly double DEFAULT_SIDES_PADDING = 12;

        /// <summary>
        /// Initializes a new instance of the <see cref="T:NormeZo.UIComponents.Controls.InputFields.DSTextArea"/> class.
        /// </summary>
        public DSTextArea()
        {
            // Must run first, because the XAML-named elements used below are only assigned by
            // InitializeComponent.
            InitializeComponent();

            RightButtonLayout.IsVisible = false;

            // Left 12, top 8, right 12, bottom 0; InitializeInputLayoutRectangle subtracts the
            // same top and bottom constants, so the padding and the input height stay consistent
            // when these values change.
            FieldAbsoluteLayout.Padding = new Thickness(DEFAULT_SIDES_PADDING, DEFAULT_TOP_PADDING, DEFAULT_SIDES_PADDING, DEFAULT_BOTTOM_PADDING);

            // Called explicitly because the InputHeight callback runs only when the value changes,
            // never for the default of 112.
            InitializeInputLayoutRectangle();
        }

        /// <summary>
        /// Sizes the first grid row to InputHeight and places InputLayout below the offset. With
        /// the default 112: Y = 24, height = 112 - 24 - 8 - 0 = 80, width 1, and grid row 0 gets
        /// 112.
        /// </summary>
        private void InitializeInputLayoutRectangle()
        {
            Rectangle InputLayoutRectangle = new Rectangle(0, INPUT_Y_OFFSET, 1, InputHeight - INPUT_Y_OFFSET - DEFAULT_TOP_PADDING - DEFAULT_BOTTOM_PADDING);

            FieldGrid.RowDefinitions[0].Height = InputHeight;

            AbsoluteLayout.SetLayoutBounds(InputLayout, InputLayoutRectangle);
            // Only width is proportional, so X, Y and height stay in absolute units while width 1
            // means the whole layout width.
            AbsoluteLayout.SetLayoutFlags(InputLayout, AbsoluteLayoutFlags.WidthProportional);
        }

        /// <summary>
        /// The input of the field
        /// </summary>
        public string Text
        {
            get { return (string)GetValue(TextProperty); }
            set { SetValue(TextProperty, value); }
        }

        /// <summary>
        /// Text maximum length
        /// </summary>
        public int MaxLength
        {
            get { return (int)GetValue(MaxLengthProperty); }
            set { SetValue(MaxLengthProperty, value); }
        }

        /// <summary>
        /// Height of the input of the field
        /// </summary>
        public double InputHeight
        {
            get { return (double)GetValue(InputHeightProperty); }
            set { SetValue(InputHeightProperty, value); }
        }

        /// <summary>
        /// IsSpellCheckEnabled.
        /// </summary>
        public bool IsSpellCheckEnabled
        {
            get { return (bool)GetValue(IsSpellCheckEnabledProperty); }
            set { SetValue(IsSpellCheckEnabledProperty, value); }
        }

        /// <summary>
        /// Whether predictive text entry is enabled.
        /// </summary>
        public bool IsTextPredictionEnabled
        {
            get { return (bool)GetValue(IsTextPredictionEnabledProperty); }
            set { SetValue(IsTextPredictionEnabledProperty, value); }
        }

        public bool IsVerticalScrollBarVisible
        {
            get { return (bool)GetValue(IsVerticalScrollBarVisibleProperty); }
            set { SetValue(IsVerticalScrollBarVisibleProperty, value); }
        }

        /// <summary>
        /// Reads Input.Text directly instead of the bindable Text property.
        /// </summary>
        public override bool IsEmpty => String.IsNullOrEmpty(Input.Text);

        public Keyboard Keyboard
        {
            get { return (Keyboard)GetValue(KeyboardProperty); }
            set { SetValue(KeyboardProperty, value); }
        }

        /// <summary>
        /// Moves focus to the inner Input unless it already has it, then plays the focus animation
        /// when the field name is at the bottom.
        /// </summary>
        public override void Focus()
        {
            if (Input != null && !Input.IsFocused)
            {
                Input.Focus();
            }

            if (_fieldNamePosition == DSFieldNamePosition.Bottom)
            {
                PlayFocusAnimation();
            }
        }

        public override bool IsFocused
        {
            get
            {
                // False while Input is null, so a call before the inner control exists reports
                // unfocused.
                return Input != null && Input.IsFocused == true;
            }
        }

        protected virtual void Input_Completed(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// Collapses the label only when nothing was entered, so a filled field keeps its state;
        /// the colors refresh in every case.
        /// </summary>
        protected virtual void Input_Unfocused(object sender, EventArgs e)
        {
            if (String.IsNullOrEmpty(Input.Text))
            {
                PlayUnfocusAnimation(false);
            }

            UpdateUIColor();
        }

        /// <summary>
        /// A tap anywhere on the field chrome is routed to Focus after the base handling.
        /// </summary>
        protected override void InputField_Tapped(object sender, EventArgs e)
        {
            base.InputField_Tapped(sender, e);

            Focus();
        }

        private void Input_Focused(object sender, EventArgs e)
        {
            if (_fieldNamePosition == DSFieldNamePosition.Bottom)
            {
                PlayFocusAnimation();
            }

            // Only an explicitly chosen Default keyboard is swapped for sentence capitalization on
            // Android; this property defaults to Keyboard.Text, and once replaced the new keyboard
            // no longer equals Default, so the swap is not repeated.
            if (Keyboard == Keyboard.Default && Device.RuntimePlatform == Device.Android)
            {
                Keyboard = Keyboard.Create(KeyboardFlags.CapitalizeSentence);
            }

            UpdateUIColor();
        }

        private void Input_TextChanged(object sender, TextChangedEventArgs e)
        {
            // Writing Text triggers TextProperty's callback, which pushes the same string back
            // into Input.Text and rechecks the field name position.
            Text = e.NewTextValue;
            UpdateUIColor();
        }

        /// <summary>
        /// Subscribers attach straight to Input's event, so the sender they receive is the inner
        /// control, not this DSTextArea.
        /// </summary>
        public event EventHandler<FocusEventArgs> Focused
        {
            add { Input.Focused += value; }
            remove { Input.Focused -= value; }
        }

        public event EventHandler<FocusEventArgs> Unfocused
        {
            add { Input.Unfocused += value; }
            remove { Input.Unfocused -= value; }
        }


        #region CONTENT

        /// <summary>
        /// The default of 112 never reaches the callback; the constructor performs the first layout
        /// instead.
        /// </summary>
        public static readonly BindableProperty InputHeightProperty =
            BindableProperty.Create(propertyName: nameof(InputHeight),
                                    returnType: typeof(double),
                                    declaringType: typeof(DSTextArea),
                                    defaultValue: FIRST_ROW_HEIGHT,
                                    defaultBindingMode: BindingMode.OneWay,
                                    propertyChanged: (bindable, oldValue, newValue) => ((DSTextArea)bindable).InitializeInputLayoutRectangle());

        /// <summary>
        /// The callbacks below push each new value onto Input only on change, so their default
        /// values never reach Input through this path.
        /// </summary>
        public static readonly BindableProperty KeyboardProperty =
            BindableProperty.Create(propertyName: nameof(Keyboard),
                                    returnType: typeof(Keyboard),
                                    declaringType: typeof(DSTextArea),
                                    defaultValue: Keyboard.Text,
                                    defaultBindingMode: BindingMode.OneWay,
                                    propertyChanged: (bindable, oldValue, newValue) =>
                                                     ((DSTextArea)bindable).Input.Keyboard = (Keyboard)newValue);

        public static readonly BindableProperty MaxLengthProperty =
            BindableProperty.Create(propertyName: nameof(MaxLength),
                                    returnType: typeof(int),
                                    declaringType: typeof(DSTextArea),
                                    defaultValue: int.MaxValue,
                                    defaultBindingMode: BindingMode.OneWay,
                                    propertyChanged: (bindable, oldValue, newValue) =>
                                                     ((DSTextArea)bindable).Input.MaxLength = (int)newValue);

        /// <summary>
        /// TwoWay by default, so user typing copied in by Input_TextChanged flows back to a bound
        /// source.
        /// </summary>
        public static readonly BindableProperty TextProperty =
            BindableProperty.Create(propertyName: nameof(Text),
                                    returnType: typeof(string),
                                    declaringType: typeof(DSTextArea),
                                    defaultValue: string.Empty,
                                    defaultBindingMode: BindingMode.TwoWay,
                                    propertyChanged: (bindable, oldValue, newValue) =>
                                                     {
                                                         ((DSTextArea)bindable).Input.Text = (string)newValue;
                                                         ((DSTextArea)bindable).CheckFieldNamePosition();
                                                     });

        public static readonly BindableProperty IsSpellCheckEnabledProperty =
            BindableProperty.Create(propertyName: nameof(IsSpellCheckEnabled),
                                    returnType: typeof(bool),
                                    declaringType: typeof(DSTextArea),
                                    defaultValue: true,
                                    defaultBindingMode: BindingMode.OneWay,
                                    propertyChanged: (bindable, oldValue, newValue) =>
                                                     ((DSTextArea)bindable).Input.IsSpellCheckEnabled = (bool)newValue);

        /// <summary>
        /// OneTime mode: a binding reads its source once and does not follow later source changes.
        /// </summary>
        public static readonly BindableProperty IsTextPredictionEnabledProperty =
            BindableProperty.Create(propertyName: nameof(IsTextPredictionEnabled),
                                    returnType: typeof(bool),
                                    declaringType: typeof(DSTextArea),
                                    defaultValue: false,
                                    defaultBindingMode: BindingMode.OneTime,
                                    propertyChanged: (bindable, oldValue, newValue) =>
                                                     ((DSTextArea)bindable).Input.IsTextPredictionEnabled = (bool)newValue);

        public static readonly BindableProperty IsVerticalScrollBarVisibleProperty =
            BindableProperty.Create(propertyName: nameof(IsVerticalScrollBarVisible),
                                    returnType: typeof(bool),
                                    declaringType: typeof(DSTextArea),
                                    defaultValue: true,
                                    defaultBindingMode: BindingMode.OneWay,
                                    propertyChanged: (bindable, oldValue, newValue) =>
                                                     ((DSTextArea)bindable).Input.IsVerticalScrollBarVisible = (bool)newValue);

        #endregion

    }
}
