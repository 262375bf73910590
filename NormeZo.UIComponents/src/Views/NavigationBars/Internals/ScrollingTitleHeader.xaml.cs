/*
 * Builds a header view whose title, colours and two optional buttons are set through bindable
 * properties and passed on to child elements declared in its XAML. The title and colours go to
 * TextLabel and BackLayout, and every back-button and right-button setting goes to the
 * MinimumHeader element. Passing on happens only inside each property's callback, which runs only
 * when the stored value changes, so the defaults declared here are never pushed to the children.
 * Callers show or hide the whole header with HandleVisibilityWithAnimation, which slides it up by
 * its own height while fading it out, or reverses both.
 */
using System.Windows.Input;
using NormeZo.UIComponents.DesignSystem;
using NormeZo.UIComponents.DesignSystem.Styles;
using NormeZo.UIComponents.Extensions;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace NormeZo.UIComponents.Views.NavigationBars.Internals
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class ScrollingTitleHeader : ContentView
    {
        /// <summary>
        /// Vertical distance the header moves when hidden; hiding moves it to a translation of -40,
        /// which is one full header height upward.
        /// </summary>
        const double HEIGHT_SCROLLING_HEADER = 40;

        /// <summary>
        /// Length of both the slide and the fade, in milliseconds as the Xamarin.Forms animation
        /// methods take it.
        /// </summary>
        const uint ANIMATION_DURATION = 200;

        #region Propertyes
        /// <summary>
        /// Title shown in TextLabel; the default null is never sent to the label, so until Text is
        /// first set the label keeps whatever its XAML gives it.
        /// </summary>
        public static readonly BindableProperty TextProperty =
            BindableProperty.Create(nameof(Text), typeof(string), typeof(ScrollingTitleHeader),
                default(string), BindingMode.TwoWay, null,
                (bindable, oldValue, newValue) => {
                    // The callback is static and shared by all instances, so the instance whose
                    // value changed comes from the bindable argument.
                    var scrollingTitleHeader = (ScrollingTitleHeader)bindable;
                    scrollingTitleHeader.TextLabel.Text = (string)newValue;
                });
        public string Text
        {
            get => (string)GetValue(TextProperty);
            set => SetValue(TextProperty, value);
        }

        /// <summary>
        /// The Black default is never sent to TextLabel, because the callback runs only on a
        /// change; the label shows black only if the XAML also sets it.
        /// </summary>
        public static readonly BindableProperty TextColorProperty =
            BindableProperty.Create(nameof(TextColor), typeof(Color), typeof(ScrollingTitleHeader),
            Color.Black, BindingMode.TwoWay, null,
            (bindable, oldValue, newValue) => {
                var scrollingTitleHeader = (ScrollingTitleHeader)bindable;
                scrollingTitleHeader.TextLabel.TextColor = (Color)newValue;
            });
        public Color TextColor
        {
            get => (Color)GetValue(TextColorProperty);
            set => SetValue(TextColorProperty, value);
        }

        /// <summary>
        /// Fills BackLayout rather than this view, so the view itself keeps its own
        /// BackgroundColor; the Transparent default is not applied by this code.
        /// </summary>
        public static readonly BindableProperty BackColorProperty =
            BindableProperty.Create(nameof(BackColor), typeof(Color), typeof(ScrollingTitleHeader),
            Color.Transparent, BindingMode.TwoWay, null,
            (bindable, oldValue, newValue) => {
                var scrollingTitleHeader = (ScrollingTitleHeader)bindable;
                scrollingTitleHeader.BackLayout.BackgroundColor = (Color)newValue;
            });
        public Color BackColor
        {
            get => (Color)GetValue(BackColorProperty);
            set => SetValue(BackColorProperty, value);
        }

        /// <summary>
        /// Passed unchanged to MinimumHeader; a null value clears the image there in the same way
        /// as any other value.
        /// </summary>
        public static readonly BindableProperty BackButtonImageSourceProperty =
            BindableProperty.Create(nameof(BackButtonImageSource), typeof(ImageSource), typeof(ScrollingTitleHeader),
            default(ImageSource), BindingMode.TwoWay, null,
            (bindable, oldValue, newValue) => {
                var scrollingTitleHeader = (ScrollingTitleHeader)bindable;
                scrollingTitleHeader.MinimumHeader.BackButtonImageSource = (ImageSource)newValue;
            });
        public ImageSource BackButtonImageSource
        {
            get => (ImageSource)GetValue(BackButtonImageSourceProperty);
            set => SetValue(BackButtonImageSourceProperty, value);
        }

        /// <summary>
        /// Here the callback is the eighth argument, the propertyChanging slot, so it runs just
        /// before the new value is stored; newValue is still the incoming value, so MinimumHeader
        /// gets the same Thickness it would get after the change.
        /// </summary>
        public static readonly BindableProperty BackButtonPaddingProperty =
            BindableProperty.Create(nameof(BackButtonPadding), typeof(Thickness), typeof(ScrollingTitleHeader),
            default(Thickness), BindingMode.TwoWay, null, null,
            (bindable, oldValue, newValue) => {
                var scrollingTitleHeader = (ScrollingTitleHeader)bindable;
                scrollingTitleHeader.MinimumHeader.BackButtonPadding = (Thickness)newValue;
            });
        public Thickness BackButtonPadding
        {
            get => (Thickness)GetValue(BackButtonPaddingProperty);
            set => SetValue(BackButtonPaddingProperty, value);
        }

        /// <summary>
        /// Defaults to false, and that default is not sent to MinimumHeader, so the button's
        /// visibility there depends on MinimumHeader until this property is first set to true.
        /// </summary>
        public static readonly BindableProperty BackButtonIsVisibleProperty =
            BindableProperty.Create(nameof(BackButtonIsVisible), typeof(bool), typeof(ScrollingTitleHeader),
            default(bool), BindingMode.TwoWay, null, null,
            (bindable, oldValue, newValue) => {
                var scrollingTitleHeader = (ScrollingTitleHeader)bindable;
                scrollingTitleHeader.MinimumHeader.BackButtonIsVisible = (bool)newValue;
            });
        public bool BackButtonIsVisible
        {
            get => (bool)GetValue(BackButtonIsVisibleProperty);
            set => SetValue(BackButtonIsVisibleProperty, value);
        }

        /// <summary>
        /// The command is handed over as is; whether a null command turns off the tap is up to
        /// MinimumHeader.
        /// </summary>
        public static readonly BindableProperty BackButtonCommandProperty =
            BindableProperty.Create(nameof(BackButtonCommand), typeof(ICommand), typeof(ScrollingTitleHeader),
            default(ICommand), BindingMode.TwoWay, null, null,
            (bindable, oldValue, newValue) => {
                var scrollingTitleHeader = (ScrollingTitleHeader)bindable;
                scrollingTitleHeader.MinimumHeader.BackButtonCommand = (ICommand)newValue;
            });
        public ICommand BackButtonCommand
        {
            get => (ICommand)GetValue(BackButtonCommandProperty);
            set => SetValue(BackButtonCommandProperty, value);
        }

        /// <summary>
        /// The 24 default only sets what the getter reports; MinimumHeader receives a width only
        /// after a different value is set, for example 32 sends 32 and setting 24 again sends
        /// nothing.
        /// </summary>
        public static readonly BindableProperty BackButtonWidthRequestProperty =
            BindableProperty.Create(nameof(BackButtonWidthRequest), typeof(double), typeof(ScrollingTitleHeader),
                                    24d, BindingMode.TwoWay, null, null,
                                    (bindable, oldValue, newValue) => {
                var scrollingTitleHeader = (ScrollingTitleHeader)bindable;
                scrollingTitleHeader.MinimumHeader.BackButtonWidthRequest = (double)newValue;
            });
        public double BackButtonWidthRequest
        {
            get => (double)GetValue(BackButtonWidthRequestProperty);
            set => SetValue(BackButtonWidthRequestProperty, value);
        }

        /// <summary>
        /// Works like BackButtonWidthRequest: the callback sits in the propertyChanging slot and
        /// the 24 default is not sent.
        /// </summary>
        public static readonly BindableProperty BackButtonHeightRequestProperty =
            BindableProperty.Create(nameof(BackButtonHeightRequest), typeof(double), typeof(ScrollingTitleHeader),
                                    24d, BindingMode.TwoWay, null, null,
                                    (bindable, oldValue, newValue) => {
                var scrollingTitleHeader = (ScrollingTitleHeader)bindable;
                scrollingTitleHeader.MinimumHeader.BackButtonHeightRequest = (double)newValue;
            });
        public double BackButtonHeightRequest
        {
            get => (double)GetValue(BackButtonHeightRequestProperty);
            set => SetValue(BackButtonHeightRequestProperty, value);
        }

        /// <summary>
        /// Mirrors BackButtonImageSource for the right-hand button, with the callback in the
        /// propertyChanged slot.
        /// </summary>
        public static readonly BindableProperty RightButtonImageSourceProperty =
            BindableProperty.Create(nameof(RightButtonImageSource), typeof(ImageSource), typeof(ScrollingTitleHeader),
            default(ImageSource), BindingMode.TwoWay, null,
            (bindable, oldValue, newValue) => {
                var scrollingTitleHeader = (ScrollingTitleHeader)bindable;
                scrollingTitleHeader.MinimumHeader.RightButtonImageSource = (ImageSource)newValue;
            });
        public ImageSource RightButtonImageSource
        {
            get => (ImageSource)GetValue(RightButtonImageSourceProperty);
            set => SetValue(RightButtonImageSourceProperty, value);
        }

        /// <summary>
        /// Mirrors BackButtonPadding, including the callback being in the propertyChanging slot.
        /// </summary>
        public static readonly BindableProperty RightButtonPaddingProperty =
            BindableProperty.Create(nameof(RightButtonPadding), typeof(Thickness), typeof(ScrollingTitleHeader),
            default(Thickness), BindingMode.TwoWay, null, null,
            (bindable, oldValue, newValue) => {
                var scrollingTitleHeader = (ScrollingTitleHeader)bindable;
                scrollingTitleHeader.MinimumHeader.RightButtonPadding = (Thickness)newValue;
            });
        public Thickness RightButtonPadding
        {
            get => (Thickness)GetValue(RightButtonPaddingProperty);
            set => SetValue(RightButtonPaddingProperty, value);
        }

        /// <summary>
        /// Mirrors BackButtonIsVisible: false by default, and MinimumHeader keeps its own setting
        /// until this property changes.
        /// </summary>
        public static readonly BindableProperty RightButtonIsVisibleProperty =
            BindableProperty.Create(nameof(RightButtonIsVisible), typeof(bool), typeof(ScrollingTitleHeader),
            default(bool), BindingMode.TwoWay, null, null,
            (bindable, oldValue, newValue) => {
                var scrollingTitleHeader = (ScrollingTitleHeader)bindable;
                scrollingTitleHeader.MinimumHeader.RightButtonIsVisible = (bool)newValue;
            });
        public bool RightButtonIsVisible
        {
            get => (bool)GetValue(RightButtonIsVisibleProperty);
            set => SetValue(RightButtonIsVisibleProperty, value);
        }

        /// <summary>
        /// Mirrors BackButtonCommand for the right-hand button.
        /// </summary>
        public static readonly BindableProperty RightButtonCommandProperty =
            BindableProperty.Create(nameof(RightButtonCommand), typeof(ICommand), typeof(ScrollingTitleHeader),
            default(ICommand), BindingMode.TwoWay, null, null,
            (bindable, oldValue, newValue) => {
                var scrollingTitleHeader = (ScrollingTitleHeader)bindable;
                scrollingTitleHeader.MinimumHeader.RightButtonCommand = (ICommand)newValue;
            });
        public ICommand RightButtonCommand
        {
            get => (ICommand)GetValue(RightButtonCommandProperty);
            set => SetValue(RightButtonCommandProperty, value);
        }

        /// <summary>
        /// Mirrors BackButtonWidthRequest: 24 is the value the getter reports, not a value sent to
        /// MinimumHeader.
        /// </summary>
        public static readonly BindableProperty RightButtonWidthRequestProperty =
            BindableProperty.Create(nameof(RightButtonWidthRequest), typeof(double), typeof(ScrollingTitleHeader),
                                    24d, BindingMode.TwoWay, null, null,
                                    (bindable, oldValue, newValue) => {
                var scrollingTitleHeader = (ScrollingTitleHeader)bindable;
                scrollingTitleHeader.MinimumHeader.RightButtonWidthRequest = (double)newValue;
            });
        public double RightButtonWidthRequest
        {
            get => (double)GetValue(RightButtonWidthRequestProperty);
            set => SetValue(RightButtonWidthRequestProperty, value);
        }

        /// <summary>
        /// Mirrors BackButtonHeightRequest for the right-hand button.
        /// </summary>
        public static readonly BindableProperty RightButtonHeightRequestProperty =
            BindableProperty.Create(nameof(RightButtonHeightRequest), typeof(double), typeof(ScrollingTitleHeader),
                                    24d, BindingMode.TwoWay, null, null,
                                    (bindable, oldValue, newValue) => {
                var scrollingTitleHeader = (ScrollingTitleHeader)bindable;
                scrollingTitleHeader.MinimumHeader.RightButtonHeightRequest = (double)newValue;
            });
        public double RightButtonHeightRequest
        {
            get => (double)GetValue(RightButtonHeightRequestProperty);
            set => SetValue(RightButtonHeightRequestProperty, value);
        }
        #endregion

        public ScrollingTitleHeader()
        {
            // Creates TextLabel, BackLayout and MinimumHeader from the XAML; it must run before
            // any property is assigned, since every callback above writes to one of them.
            InitializeComponent();
        }

        #region Methods
        /// <summary>
        /// Takes true to show and false to hide; both cases use the same duration and easing, so a
        /// hide followed by a show returns the header to its layout position at full opacity.
        /// </summary>
        public void HandleVisibilityWithAnimation(bool isVisible)
        {
            // Moves only along Y: hiding goes to -40 so the header slides up out of its slot, and
            // showing goes back to 0, its normal layout position. The returned result is not
            // awaited.
            this.Animator().TranslateTo(0, isVisible ? 0 : -HEIGHT_SCROLLING_HEADER, ANIMATION_DURATION, Easing.SinInOut);
            // Fades to 0 when hiding and to 1 when showing, over the same 200 ms and easing as the
            // slide so both end together; this result is not awaited either.
            this.Animator().FadeTo(isVisible ? 1 : 0, ANIMATION_DURATION, Easing.SinInOut);
        }

		#endregion
	}
}
