/*
 * Base view for a labelled input field. It wraps one child view, InputContent, with a field-name
 * label, a border, a background, a message line and an optional right button. The bindable color
 * and text properties feed UpdateUIColor and UpdateAccessibility. The field name rests at the
 * bottom in normal size while the field is unfocused and empty, and moves to the top in small
 * size. Focus and unfocus animate that move, while CheckFieldNamePosition applies it instantly,
 * and _fieldNamePosition records which slot the label is in. Error state changes through
 * SetHasError, ClearError or UpdateMessage, and IsEmpty is supplied by subclasses.
 */
using System;
using System.CodeDom.Compiler;
using System.ComponentModel;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Windows.Input;
using NormeZo.CrossDevice;
using NormeZo.UIComponents.DesignSystem;
using NormeZo.UIComponents.Utils.Accessibility;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace NormeZo.UIComponents.Controls.InputFields.Internals
{
    public abstract partial class DSInputField : ContentView
    {
        #region [ Styles ]

        static readonly Color INACTIVE_BACKGROUND_DEFAULT_COLOR = Color.FromHex("#F2F5F8");
        static readonly Color INACTIVE_FOREGROUND_DEFAULT_COLOR = Color.FromHex("#5C606D");
        static readonly Color FOCUSED_BACKGROUND_DEFAULT_COLOR = Color.FromHex("#F3F7FB");
        static readonly Color FOCUSED_FOREGROUND_DEFAULT_COLOR = Color.FromHex("#436BF2");
        static readonly Color ERROR_BACKGROUND_DEFAULT_COLOR = Color.FromHex("#FFFAFA");
        static readonly Color ERROR_FOREGROUND_DEFAULT_COLOR = DSConstants.CINNABAR_COLOR;
        /// <summary>
        /// Message text color for the focused and inactive states; it is not bindable, and in the
        /// error state ErrorForegroundColor replaces it.
        /// </summary>
        static readonly Color MESSAGE_FOREGROUND_DEFAULT_COLOR = Color.FromHex("#5C606D");

        #endregion

        #region [ Bindable properties ]

        /// <summary>
        /// Has no change callback, so setting it alone does not recolor anything; SetHasError and
        /// ClearError call UpdateUIColor right after setting it.
        /// </summary>
        public static readonly BindableProperty IsInErrorProperty = BindableProperty.Create("IsInError", typeof(bool), typeof(DSInputField), false, BindingMode.OneWay);
        /// <summary>
        /// Each color property repaints through UpdateUIColor on change, which repaints every
        /// element for whichever state is current.
        /// </summary>
        public static readonly BindableProperty InactiveBackgroundColorProperty = BindableProperty.Create("InactiveBackgroundColor", typeof(Color), typeof(DSInputField), INACTIVE_BACKGROUND_DEFAULT_COLOR, BindingMode.OneWay, null, (bindable, oldValue, newValue) => ((DSInputField)bindable).UpdateUIColor());
        public static readonly BindableProperty InactiveForegroundColorProperty = BindableProperty.Create("InactiveForegroundColor", typeof(Color), typeof(DSInputField), INACTIVE_FOREGROUND_DEFAULT_COLOR, BindingMode.OneWay, null, (bindable, oldValue, newValue) => ((DSInputField)bindable).UpdateUIColor());
        public static readonly BindableProperty FocusedBackgroundColorProperty = BindableProperty.Create("FocusedBackgroundColor", typeof(Color), typeof(DSInputField), FOCUSED_BACKGROUND_DEFAULT_COLOR, BindingMode.OneWay, null, (bindable, oldValue, newValue) => ((DSInputField)bindable).UpdateUIColor());
        public static readonly BindableProperty FocusedForegroundColorProperty = BindableProperty.Create("FocusedForegroundColor", typeof(Color), typeof(DSInputField), FOCUSED_FOREGROUND_DEFAULT_COLOR, BindingMode.OneWay, null, (bindable, oldValue, newValue) => ((DSInputField)bindable).UpdateUIColor());
        public static readonly BindableProperty ErrorBackgroundColorProperty = BindableProperty.Create("ErrorBackgroundColor", typeof(Color), typeof(DSInputField), ERROR_BACKGROUND_DEFAULT_COLOR, BindingMode.OneWay, null, (bindable, oldValue, newValue) => ((DSInputField)bindable).UpdateUIColor());
        public static readonly BindableProperty ErrorForegroundColorProperty = BindableProperty.Create("ErrorForegroundColor", typeof(Color), typeof(DSInputField), ERROR_FOREGROUND_DEFAULT_COLOR, BindingMode.OneWay, null, (bindable, oldValue, newValue) => ((DSInputField)bindable).UpdateUIColor());
        /// <summary>
        /// Besides copying the text to the label, this re-runs CheckFieldNamePosition, because an
        /// empty name sends an unfocused label to the top, and it rebuilds the accessible
        /// placeholder.
        /// </summary>
        public static readonly BindableProperty FieldNameProperty = BindableProperty.Create("FieldName", typeof(string), typeof(DSInputField), string.Empty, BindingMode.OneWay, null, (bindable, oldValue, newValue) => { var input = (DSInputField)bindable; input.FieldNameLabel.Text = (string)newValue; input.CheckFieldNamePosition(); input.UpdateAccessibility(); });
        /// <summary>
        /// A new help text reaches MessageLabel only outside the error state, so a shown error
        /// message is not overwritten; ClearError puts HelpMessage back later.
        /// </summary>
        public static readonly BindableProperty HelpMessageProperty = BindableProperty.Create("HelpMessage", typeof(string), typeof(DSInputField), string.Empty, BindingMode.OneWay, null, (bindable, oldValue, newValue) => { var input = (DSInputField)bindable; if (!input.IsInError) { input.MessageLabel.Text = (string)newValue; input.UpdateAccessibility(); } });
        public static readonly BindableProperty IsMessageVisibleProperty = BindableProperty.Create("IsMessageVisible", typeof(bool), typeof(DSInputField), true, BindingMode.OneWay, null, (bindable, oldValue, newValue) => { ((DSInputField)bindable).MessageLabel.IsVisible = (bool)newValue; ((DSInputField)bindable).UpdateAccessibility(); });
        /// <summary>
        /// A null image collapses the button to width 0; any image gives it RIGHT_IMAGE_WIDTH, 24.
        /// </summary>
        public static readonly BindableProperty RightButtonImageProperty = BindableProperty.Create("RightButtonImage", typeof(ImageSource), typeof(DSInputField), default(ImageSource), BindingMode.OneWay, null, (bindable, oldValue, newValue) => { ((DSInputField)bindable).RightButton.Source = (ImageSource)newValue; ((DSInputField)bindable).RightButton.WidthRequest = newValue == default(ImageSource) ? 0 : RIGHT_IMAGE_WIDTH; });
        public static readonly BindableProperty RightButtonCommandProperty = BindableProperty.Create("RightButtonCommand", typeof(ICommand), typeof(DSInputField), default(ICommand), BindingMode.OneWay, null, (bindable, oldValue, newValue) => ((DSInputField)bindable).RightButtonLayout.ClickedCommand = (ICommand)newValue);

        #endregion

        #region [ Constants ]

        internal const double NORMAL_FONT_SIZE = 16;
        internal const double SMALL_FONT_SIZE = 12;

        const double RIGHT_IMAGE_WIDTH = 24;
        const double DISABLED_OPACITY = 0.5;

        /// <summary>
        /// The bottom slot's y equals NORMAL_FONT_SIZE (16), so the label sits one normal line
        /// below the top slot at y 0; both values are used as the y of the label's AbsoluteLayout
        /// bounds.
        /// </summary>
        const double FIELD_NAME_BOTTOM_Y_POSITION = NORMAL_FONT_SIZE + 0;
        const double FIELD_NAME_TOP_Y_POSITION = 0;

        /// <summary>
        /// Handle names used to commit the label animations and to abort them in CancelAnimations.
        /// </summary>
        const string FIELD_NAME_BOTTOM_TO_TOP_ANIMATION_NAME = "FIELD_NAME_BOTTOM_TO_TOP_ANIMATION";
        const string FIELD_NAME_TOP_TO_BOTTOM_ANIMATION_NAME = "FIELD_NAME_TOP_TO_BOTTOM_ANIMATION";

        const uint ANIMATION_LENGTH = 100;

        #endregion

        #region [ Variables ]

        /// <summary>
        /// Changes only when an animation finishes or a Set method runs, so while the focus
        /// animation plays it still reads Bottom.
        /// </summary>
        protected DSFieldNamePosition _fieldNamePosition = DSFieldNamePosition.Bottom;

        #endregion

        #region [ Events ]

        /// <summary>
        /// These replace the base events and attach handlers to the current InputContent, so
        /// InputContent must be set before subscribing, and handlers stay on the old view if it is
        /// replaced.
        /// </summary>
        public new event EventHandler<FocusEventArgs> Focused
        {
            add => InputContent.Focused += value;
            remove => InputContent.Focused -= value;
        }

        public new event EventHandler<FocusEventArgs> Unfocused
        {
            add => InputContent.Unfocused += value;
            remove => InputContent.Unfocused -= value;
        }

        #endregion

        #region [ Properties ]

        public virtual bool IsFocused => InputContent != null && InputContent.IsFocused;

        public abstract bool IsEmpty { get; }

        /// <summary>
        /// The first child of InputLayout. Setting it clears all children and adds the single new
        /// view, which must not be null. It also hooks Input_Focused, so focusing the inner view
        /// directly still runs the label animation.
        /// </summary>
        public View InputContent
        {
            get => InputLayout.Children.FirstOrDefault();
            set
            {
                InputLayout.Children.Clear();
                InputLayout.Children.Add(value);
                value.Focused += Input_Focused;
            }
        }

        public bool IsInError
        {
            get => (bool)GetValue(IsInErrorProperty);
            // Outside code changes the error state only through SetHasError and ClearError.
            protected set => SetValue(IsInErrorProperty, value);
        }

        public Color InactiveBackgroundColor
        {
            get => (Color)GetValue(InactiveBackgroundColorProperty);
            set => SetValue(InactiveBackgroundColorProperty, value);
        }

        public Color InactiveForegroundColor
        {
            get => (Color)GetValue(InactiveForegroundColorProperty);
            set => SetValue(InactiveForegroundColorProperty, value);
        }

        public Color FocusedBackgroundColor
        {
            get => (Color)GetValue(FocusedBackgroundColorProperty);
            set => SetValue(FocusedBackgroundColorProperty, value);
        }

        public Color FocusedForegroundColor
        {
            get => (Color)GetValue(FocusedForegroundColorProperty);
            set => SetValue(FocusedForegroundColorProperty, value);
        }

        public Color ErrorBackgroundColor
        {
            get => (Color)GetValue(ErrorBackgroundColorProperty);
            set => SetValue(ErrorBackgroundColorProperty, value);
        }

        public Color ErrorForegroundColor
        {
            get => (Color)GetValue(ErrorForegroundColorProperty);
            set => SetValue(ErrorForegroundColorProperty, value);
        }

        public string FieldName
        {
            get => (string)GetValue(FieldNameProperty);
            set => SetValue(FieldNameProperty, value);
        }

        public string HelpMessage
        {
            get => (string)GetValue(HelpMessageProperty);
            set => SetValue(HelpMessageProperty, value);
        }

        public bool IsMessageVisible
        {
            get => (bool)GetValue(IsMessageVisibleProperty);
            set => SetValue(IsMessageVisibleProperty, value);
        }

        public ImageSource RightButtonImage
        {
            get => (ImageSource)GetValue(RightButtonImageProperty);
            set => SetValue(RightButtonImageProperty, value);
        }

        public ICommand RightButtonCommand
        {
            get => (ICommand)GetValue(RightButtonCommandProperty);
            set => SetValue(RightButtonCommandProperty, value);
        }

        #endregion

        #region [ Constructors ]

        /// <summary>
        /// InitializeComponent has to come first because the later steps use the named elements.
        /// CheckFieldNamePosition reads the abstract IsEmpty here, before any subclass constructor
        /// body has run.
        /// </summary>
        protected DSInputField()
        {
            InitializeComponent();
            UpdateMessage();
            UpdateUIColor();
            CheckFieldNamePosition();
            UpdateAccessibility();
        }

        #endregion

        #region [ Action methods ]

        /// <summary>
        /// After recoloring and rebuilding the placeholder, this moves accessibility focus to the
        /// message label when that label is in the accessibility tree.
        /// </summary>
        public void SetHasError(string errorMessage)
        {
            IsInError = true;
            MessageLabel.Text = errorMessage;
            UpdateUIColor();
            UpdateAccessibility();

            if (MessageLabel.IsInAccessibleTree)
            {
                AccessibilityUtils.FocusOnElement(MessageLabel);
            }
        }

        public void ClearError()
        {
            IsInError = false;
            MessageLabel.Text = HelpMessage;
            UpdateUIColor();
            UpdateAccessibility();
        }

        /// <summary>
        /// Focuses the inner view only if it is not already focused, then slides the label up when
        /// it is at the bottom; the animation's completion focuses the inner view again and
        /// repaints with focus colors.
        /// </summary>
        public virtual void Focus()
        {
            if (InputContent != null && InputContent.IsFocused == false)
            {
                InputContent.Focus();
            }

            if (_fieldNamePosition == DSFieldNamePosition.Bottom)
            {
                PlayFocusAnimation();
            }
        }

        /// <summary>
        /// The label's slide back down is queued and only committed if the field is empty, so a
        /// filled field keeps its name at the top.
        /// </summary>
        public void Unfocus()
        {
            if (InputContent != null && InputContent.IsFocused)
            {
                InputContent.Unfocus();
            }

            if (_fieldNamePosition == DSFieldNamePosition.Bottom)
            {
                PlayUnfocusAnimation();
            }
        }

        /// <summary>
        /// The placeholder joins label and message text, so FieldName "Email" with the message
        /// "Required" gives "Email, Required". Only content implementing IDSInputFieldContent
        /// receives it.
        /// </summary>
        protected virtual void UpdateAccessibility()
        {
            var accessiblePlaceholder = $"{FieldNameLabel.Text}, {MessageLabel.Text}";

            if (InputContent is IDSInputFieldContent inputContent)
            {
                inputContent.AccessiblePlaceholder = accessiblePlaceholder;
            }
        }

        #region [ Animations ]

        /// <summary>
        /// Any running label animation is aborted first. Position (16 to 0) and font size (16 to
        /// 12) then change together over ANIMATION_LENGTH, 100 ms, at a 16 ms rate. The finish
        /// callback marks the label Top, focuses the inner view and repaints, which is when the
        /// focus colors appear.
        /// </summary>
        protected void PlayFocusAnimation()
        {
            CancelAnimations();

            var animation = new Animation();

            animation.Add(0, 1, new Animation(v => AbsoluteLayout.SetLayoutBounds(FieldNameLabel, new Rectangle(0, v, 1, AbsoluteLayout.AutoSize)), FIELD_NAME_BOTTOM_Y_POSITION, FIELD_NAME_TOP_Y_POSITION));
            animation.Add(0, 1, new Animation(v => FieldNameLabel.FontSize = v, NORMAL_FONT_SIZE, SMALL_FONT_SIZE));

            animation.Commit(this, FIELD_NAME_BOTTOM_TO_TOP_ANIMATION_NAME, 16, ANIMATION_LENGTH, null, (v, c) =>
            {
                _fieldNamePosition = DSFieldNamePosition.Top;
                InputContent.Focus();
                UpdateUIColor();
            });
        }

        protected void PlayUnfocusAnimation(bool cancel = false)
        {
            CancelAnimations();

            // IsEmpty is checked inside the action passed to MainThread.Enqueue, not at the time
            // of the call.
            MainThread.Enqueue(() =>
            {
                var animation = new Animation();

                animation.Add(0, 1, new Animation(v => AbsoluteLayout.SetLayoutBounds(FieldNameLabel, new Rectangle(0, v, 1, AbsoluteLayout.AutoSize)), FIELD_NAME_TOP_Y_POSITION, FIELD_NAME_BOTTOM_Y_POSITION));
                animation.Add(0, 1, new Animation(v => FieldNameLabel.FontSize = v, SMALL_FONT_SIZE, NORMAL_FONT_SIZE));

                if (IsEmpty)
                {
                    animation.Commit(this, FIELD_NAME_TOP_TO_BOTTOM_ANIMATION_NAME, 16, ANIMATION_LENGTH, null, (v, c) => _fieldNamePosition = DSFieldNamePosition.Bottom);
                }
            });
        }

        #endregion

        #region [ Update methods ]

        /// <summary>
        /// The message line shows the result's error message when it reports an error, and
        /// HelpMessage otherwise. Colors are not repainted here.
        /// </summary>
        protected void UpdateMessage(DSFieldValidationResult checkResult = default(DSFieldValidationResult))
        {
            IsInError = checkResult.IsInError;
            MessageLabel.Text = checkResult.IsInError ? checkResult.ErrorMessage : HelpMessage;

            UpdateAccessibility();
        }

        protected void UpdateEnabledState()
        {
            // A disabled field draws its whole content at DISABLED_OPACITY, 0.5, and passes
            // IsEnabled on to the inner view.
            Content.Opacity = IsEnabled ? 1 : DISABLED_OPACITY;

            if (InputContent != null)
            {
                InputContent.IsEnabled = IsEnabled;
            }
        }

        /// <summary>
        /// Error state wins over focus, and focus wins over inactive. In every state the border and
        /// the label share the foreground color. Focused, for example, gives a #436BF2 border and
        /// label on a #F3F7FB field.
        /// </summary>
        protected void UpdateUIColor()
        {
            if (IsInError)
            {
                Border.BackgroundColor = ErrorForegroundColor;
                FieldLayout.BackgroundColor = ErrorBackgroundColor;
                FieldNameLabel.TextColor = ErrorForegroundColor;
                MessageLabel.TextColor = ErrorForegroundColor;
            }
            else if (IsFocused)
            {
                Border.BackgroundColor = FocusedForegroundColor;
                FieldLayout.BackgroundColor = FocusedBackgroundColor;
                FieldNameLabel.TextColor = FocusedForegroundColor;
                MessageLabel.TextColor = MESSAGE_FOREGROUND_DEFAULT_COLOR;
            }
            else
            {
                Border.BackgroundColor = InactiveForegroundColor;
                FieldLayout.BackgroundColor = InactiveBackgroundColor;
                FieldNameLabel.TextColor = InactiveForegroundColor;
                MessageLabel.TextColor = MESSAGE_FOREGROUND_DEFAULT_COLOR;
            }
        }

        #endregion

        #region [ Check methods ]

        /// <summary>
        /// Acts only while unfocused. With no field name, or with content, a label at the bottom
        /// jumps to the top and the method returns. An empty field whose label is at the top drops
        /// it back down. For example, an empty FieldName with empty content moves the label to the
        /// top.
        /// </summary>
        protected void CheckFieldNamePosition()
        {
            if (IsFocused == false)
            {
                if (string.IsNullOrEmpty(FieldName) || IsEmpty == false)
                {
                    if (_fieldNamePosition == DSFieldNamePosition.Bottom)
                    {
                        SetFieldNamePositionToTop();
                        return;
                    }
                }

                if (IsEmpty == true && _fieldNamePosition == DSFieldNamePosition.Top)
                {
                    SetFieldNamePositionToBottom();
                }
            }
        }

        #endregion

        #region [ Set methods ]

        /// <summary>
        /// Instant counterpart of the animations: it aborts any running slide first so the slide
        /// does not keep moving the label afterwards.
        /// </summary>
        protected void SetFieldNamePositionToTop()
        {
            CancelAnimations();
            AbsoluteLayout.SetLayoutBounds(FieldNameLabel, new Rectangle(0, FIELD_NAME_TOP_Y_POSITION, 1, AbsoluteLayout.AutoSize));
            FieldNameLabel.FontSize = SMALL_FONT_SIZE;
            _fieldNamePosition = DSFieldNamePosition.Top;
        }

        protected void SetFieldNamePositionToBottom()
        {
            CancelAnimations();
            AbsoluteLayout.SetLayoutBounds(FieldNameLabel, new Rectangle(0, FIELD_NAME_BOTTOM_Y_POSITION, 1, AbsoluteLayout.AutoSize));
            FieldNameLabel.FontSize = NORMAL_FONT_SIZE;
            _fieldNamePosition = DSFieldNamePosition.Bottom;
        }

        protected void CancelAnimations()
        {
            this.AbortAnimation(FIELD_NAME_BOTTOM_TO_TOP_ANIMATION_NAME);
            this.AbortAnimation(FIELD_NAME_TOP_TO_BOTTOM_ANIMATION_NAME);
        }

        #endregion

        #endregion

        #region [ Event methods ]

        /// <summary>
        /// Runs when the inner view gains focus on its own. It animates only when the label is at
        /// the bottom; at the top it does nothing, and colors are not repainted here.
        /// </summary>
        void Input_Focused(object sender, FocusEventArgs e)
        {
            if (_fieldNamePosition == DSFieldNamePosition.Bottom)
            {
                Focus();
            }
        }

        protected override void OnPropertyChanged([CallerMemberName] string propertyName = null)
        {
            base.OnPropertyChanged(propertyName);

            // A null name is treated as a change of any property, so the enabled state is
            // re-applied too.
            if (propertyName == null || propertyName.Equals(nameof(IsEnabled)))
            {
                UpdateEnabledState();
            }
        }

        /// <summary>
        /// When the label is at the bottom, UpdateUIColor runs before the animation has focused the
        /// inner view, so the focus colors come from the animation's completion. When the label is
        /// at the top, Focus is called directly.
        /// </summary>
        protected virtual void InputField_Tapped(object sender, EventArgs e)
        {
            if (_fieldNamePosition == DSFieldNamePosition.Bottom)
            {
                PlayFocusAnimation();
                UpdateUIColor();
            }
            else
            {
                Focus();
            }
        }

        #endregion
    }
}
