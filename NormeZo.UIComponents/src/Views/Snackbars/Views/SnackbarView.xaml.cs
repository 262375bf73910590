/*
 * A Xamarin.Forms snackbar view built from a XAML-defined content grid that holds a message label
 * and an action label. Most bindable properties copy their new value straight onto one of the two
 * labels, so callers style and fill the snackbar through this view's own properties. The
 * snackbar's position and the view's width both lead to UpdateGridMargins, which pads the grid by
 * the device's screen-area inset on the edge the snackbar sits against. FadeContent animates only
 * the grid's opacity, and Reset detaches the action command so a new one can be assigned.
 */
using System;
using System.Runtime.CompilerServices;
using System.Threading.Tasks;
using System.Windows.Input;
using NormeZo.CrossDevice;
using NormeZo.CrossDevice.Core;
using NormeZo.UIComponents.Extensions;
using NormeZo.UIComponents.Views.ContentViews;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace NormeZo.UIComponents.Views.Snackbars.Views
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class SnackbarView : UIContentView
    {
        /// <summary>
        /// Unlike the other properties, this one uses propertyChanged, which runs after the new
        /// value is stored; that matters because UpdateGridMargins reads Position back through
        /// GetValue, and a propertyChanging callback would still see the old position.
        /// </summary>
        internal static readonly BindableProperty PositionProperty =
            BindableProperty.Create(nameof(Position), typeof(SnackbarPosition), typeof(SnackbarView), SnackbarPosition.Bottom, propertyChanged: (bindable, oldValue, newValue) =>
                                                                                                                       ((SnackbarView) bindable).UpdateGridMargins());
        /// <summary>
        /// These label-forwarding properties use propertyChanging and write newValue directly, so
        /// the label is updated before the property store commits the value. Xamarin.Forms invokes
        /// the callback only when the value actually changes, so until a caller sets a non-default
        /// value the label keeps whatever the XAML gave it.
        /// </summary>
        public static readonly BindableProperty MessageFontFamilyProperty =
            BindableProperty.Create(nameof(MessageFontFamily), typeof(string), typeof(SnackbarView), null, propertyChanging: (bindable, oldValue, newValue) =>
                                                                                                                ((SnackbarView) bindable).MessageLabel.FontFamily = (string) newValue);
        public static readonly BindableProperty MessageFontAttributesProperty =
            BindableProperty.Create(nameof(MessageFontAttributes), typeof(FontAttributes), typeof(SnackbarView), default(FontAttributes), propertyChanging: (bindable, oldValue, newValue) =>
                                                                                                                              ((SnackbarView) bindable).MessageLabel.FontAttributes = (FontAttributes) newValue);
        /// <summary>
        /// The default of 0 is never pushed to the label, because no change occurs; the label's own
        /// font size stays until a real size is set.
        /// </summary>
        public static readonly BindableProperty MessageFontSizeProperty =
            BindableProperty.Create(nameof(MessageFontSize), typeof(double), typeof(SnackbarView), default(double), propertyChanging: (bindable, oldValue, newValue) =>
                                                                                                                    ((SnackbarView) bindable).MessageLabel.FontSize = (double) newValue);
        public static readonly BindableProperty MessageTextColorProperty =
            BindableProperty.Create(nameof(MessageTextColor), typeof(Color), typeof(SnackbarView), default(Color), propertyChanging: (bindable, oldValue, newValue) =>
                                                                                                                      ((SnackbarView) bindable)
                                                                                                                     .MessageLabel
                                                                                                                     .TextColor = (Color) newValue);
        /// <summary>
        /// A null Message is passed through to the label's Text unchanged; only the default is an
        /// empty string.
        /// </summary>
        public static readonly BindableProperty MessageProperty =
            BindableProperty.Create(nameof(Message), typeof(string), typeof(SnackbarView), string.Empty, propertyChanging: (bindable, oldValue, newValue) =>
                                                                                                               ((SnackbarView) bindable).MessageLabel.Text = (string) newValue);
        public static readonly BindableProperty ActionLabelFontFamilyProperty =
            BindableProperty.Create(nameof(ActionLabelFontFamily), typeof(string), typeof(SnackbarView), null, propertyChanging: (bindable, oldValue, newValue) =>
                                                                                                                         ((SnackbarView) bindable).ActionLabel.FontFamily = (string) newValue);
        public static readonly BindableProperty ActionLabelFontAttributesProperty =
            BindableProperty.Create(nameof(ActionLabelFontAttributes), typeof(FontAttributes), typeof(SnackbarView), default(FontAttributes), propertyChanging: (bindable, oldValue, newValue) =>
                                                                                                                                  ((SnackbarView) bindable).ActionLabel.FontAttributes = (FontAttributes) newValue);
        public static readonly BindableProperty ActionLabelFontSizeProperty =
            BindableProperty.Create(nameof(ActionLabelFontSize), typeof(double), typeof(SnackbarView), default(double), propertyChanging: (bindable, oldValue, newValue) =>
                                                                                                                        ((SnackbarView) bindable).ActionLabel.FontSize = (double) newValue);
        public static readonly BindableProperty ActionLabelTextColorProperty =
            BindableProperty.Create(nameof(ActionLabelTextColor), typeof(Color), typeof(SnackbarView), default(Color), propertyChanging: (bindable, oldValue, newValue)=>
                                                                                                                          ((SnackbarView) bindable).ActionLabel.TextColor = (Color) newValue);
        /// <summary>
        /// The action label has its own pressed-state colour, which is forwarded here just like the
        /// normal text colour.
        /// </summary>
        public static readonly BindableProperty ActionLabelPressedTextColorProperty =
            BindableProperty.Create(nameof(ActionLabelPressedTextColor), typeof(Color), typeof(SnackbarView), default(Color), propertyChanging: (bindable, oldValue, newValue) =>
                                                                                                                                  ((SnackbarView) bindable).ActionLabel.PressedTextColor = (Color) newValue);
        public static readonly BindableProperty ActionLabelTextProperty =
            BindableProperty.Create(nameof(ActionLabelText), typeof(string), typeof(SnackbarView), string.Empty, propertyChanging: (bindable, oldValue, newValue) =>
                                                                                                                   ((SnackbarView) bindable).ActionLabel.Text = (string) newValue);
        
        /// <summary>
        /// The command is not invoked by this view; it is handed to the action label, which owns
        /// what happens on touch.
        /// </summary>
        public static readonly BindableProperty TouchUpCommandProperty =
            BindableProperty.Create(nameof(TouchUpCommand), typeof(ICommand), typeof(SnackbarView), null, propertyChanging: (bindable, oldValue, newValue) =>
                                                                                                              ((SnackbarView) bindable).ActionLabel.Command = (ICommand) newValue);
        /// <summary>
        /// The parameter is copied independently of the command, so the two can be set in either
        /// order.
        /// </summary>
        public static readonly BindableProperty TouchUpCommandParameterProperty =
            BindableProperty.Create(nameof(TouchUpCommandParameter), typeof(object), typeof(SnackbarView), null, propertyChanging: (bindable, oldValue, newValue) =>
                                                                                                                          ((SnackbarView) bindable).ActionLabel.CommandParameter = newValue);

        /// <summary>
        /// InitializeComponent must run first because ContentGrid, MessageLabel and ActionLabel
        /// exist only after the XAML is loaded.
        /// </summary>
        public SnackbarView()
        {
            InitializeComponent();
            // Setting Position to its default never raises propertyChanged, so without this call a
            // snackbar left at Bottom would get no inset margin until Position or Width changed.
            UpdateGridMargins();

            if (Device.RuntimePlatform == Device.Android)
            {
                // The recognizer is attached to the view itself with no command and no Tapped
                // handler.
                GestureRecognizers.Add(new TapGestureRecognizer());
            }
        }

        /// <summary>
        /// Internal, so only code in this assembly chooses the edge; assigning it recomputes the
        /// grid margin through the property's callback.
        /// </summary>
        internal SnackbarPosition Position
        {
            get => (SnackbarPosition) GetValue(PositionProperty);
            set => SetValue(PositionProperty, value);
        }

        public string MessageFontFamily
        {
            get => (string) GetValue(MessageFontFamilyProperty);
            set => SetValue(MessageFontFamilyProperty, value);
        }

        public FontAttributes MessageFontAttributes
        {
            get => (FontAttributes) GetValue(MessageFontAttributesProperty);
            set => SetValue(MessageFontAttributesProperty, value);
        }

        public double MessageFontSize
        {
            get => (double) GetValue(MessageFontSizeProperty);
            set => SetValue(MessageFontSizeProperty, value);
        }

        public Color MessageTextColor
        {
            get => (Color) GetValue(MessageTextColorProperty);
            set => SetValue(MessageTextColorProperty, value);
        }

        public string Message
        {
            get => (string) GetValue(MessageProperty);
            set => SetValue(MessageProperty, value);
        }

        public string ActionLabelFontFamily
        {
            get => (string) GetValue(ActionLabelFontFamilyProperty);
            set => SetValue(ActionLabelFontFamilyProperty, value);
        }

        public FontAttributes ActionLabelFontAttributes
        {
            get => (FontAttributes) GetValue(ActionLabelFontAttributesProperty);
            set => SetValue(ActionLabelFontAttributesProperty, value);
        }

        public double ActionLabelFontSize
        {
            get => (double) GetValue(ActionLabelFontSizeProperty);
            set => SetValue(ActionLabelFontSizeProperty, value);
        }

        public Color ActionLabelTextColor
        {
            get => (Color) GetValue(ActionLabelTextColorProperty);
            set => SetValue(ActionLabelTextColorProperty, value);
        }

        public Color ActionLabelPressedTextColor
        {
            get => (Color) GetValue(ActionLabelPressedTextColorProperty);
            set => SetValue(ActionLabelPressedTextColorProperty, value);
        }

        public string ActionLabelText
        {
            get => (string) GetValue(ActionLabelTextProperty);
            set => SetValue(ActionLabelTextProperty, value);
        }
        
        public ICommand TouchUpCommand
        {
            get => (ICommand) GetValue(TouchUpCommandProperty);
            set => SetValue(TouchUpCommandProperty, value);
        }

        public object TouchUpCommandParameter
        {
            get => GetValue(TouchUpCommandParameterProperty);
            set => SetValue(TouchUpCommandParameterProperty, value);
        }

        /// <summary>
        /// A negative fromOpacity, the default -1, means the fade starts from the grid's current
        /// opacity; zero or more snaps the grid to that value first. For example, FadeContent(1, 0)
        /// sets opacity to 0, then fades linearly to 1 over 250 ms. The returned task is the one
        /// produced by the FadeTo call.
        /// </summary>
        public Task<bool> FadeContent(double toOpacity, double fromOpacity = -1.0D, uint length = 250)
        {
            if (fromOpacity >= 0)
            {
                ContentGrid.Opacity = fromOpacity;
            }

            return ContentGrid.Animator().FadeTo(toOpacity, length, Easing.Linear);
        }

        /// <summary>
        /// Subclasses can override this to false; UpdateGridMargins then leaves the grid's margin
        /// exactly as it is, without resetting it to zero.
        /// </summary>
        protected virtual bool IncludeScreenAreaInsets => true;

        /// <summary>
        /// A null property name means that every property may have changed, so it is treated like a
        /// Width change. Width changes on layout and on rotation, which is when the screen-area
        /// insets can differ.
        /// </summary>
        protected override void OnPropertyChanged([CallerMemberName] string propertyName = null)
        {
            // The base call comes first so that normal change notification happens before the
            // margin is recomputed.
            base.OnPropertyChanged(propertyName);

            if (propertyName == null || propertyName.Equals(nameof(Width)))
            {
                UpdateGridMargins();
            }
        }

        private void UpdateGridMargins()
        {
            if (!IncludeScreenAreaInsets)
            {
                return;
            }

            // Only the inset on the snackbar's own edge is applied; the other three sides are
            // always set to zero.
            switch (Position)
            {
                case SnackbarPosition.Top:
                    // With a top inset of 44, the grid margin becomes Thickness(0, 44, 0, 0),
                    // keeping the content clear of the top screen area.
                    EdgeInsets topInsets = CrossDeviceService.ScreenArea.GetScreenAreaInsets();
                    ContentGrid.Margin = new Thickness(0, topInsets.Top, 0, 0);
                    break;

                case SnackbarPosition.Bottom:
                    // With a bottom inset of 34, the grid margin becomes Thickness(0, 0, 0, 34).
                    EdgeInsets bottomInsets = CrossDeviceService.ScreenArea.GetScreenAreaInsets();
                    ContentGrid.Margin = new Thickness(0, 0, 0, bottomInsets.Bottom);
                    break;

                default:
                    // Any other position value clears the margin on all four sides.
                    ContentGrid.Margin = new Thickness(0);
                    break;
            }
        }

        /// <summary>
        /// touch up command needs to pass in as parameter the Snackbar object.
        /// The easiest way to do this is to reset the command.
        /// </summary>
        public void Reset()
        {
            // Setting TouchUpCommand to null goes through its propertyChanging callback, which
            // also clears the action label's Command. TouchUpCommandParameter is not touched and
            // keeps its value.
            if (TouchUpCommand != null)
            {
                TouchUpCommand = null;
            }
        }
    }
}
