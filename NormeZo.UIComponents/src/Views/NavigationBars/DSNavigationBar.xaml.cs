/*
 * A Xamarin.Forms navigation bar that stacks a minimum header, a large-title header and a
 * scrolling-title header, and switches between three display states as the hosted content scrolls.
 * Its bindable properties only forward their values into those named XAML child views. The host
 * feeds raw scroll offsets into UpdateScrollOffset. That method clamps each offset, moves the
 * Header by it, adds the movement to per-direction sums and runs a small state machine. On each
 * transition ShowUpdatedState animates the headers, sets which layers take touches and raises
 * HeaderVisibilityChanged; Reset, called by the constructor after InitializeComponent, returns all
 * tracking fields to the top-of-content state.
 */
using System;
using System.Windows.Input;
using NormeZo.UIComponents.Views.NavigationBars.Internals;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace NormeZo.UIComponents.Views.NavigationBars
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class DSNavigationBar : ContentView
    {
        /// <summary>
        /// Scroll direction with hysteresis: Up means the offset has been growing and Down means it
        /// has been shrinking. It flips only after opposite movement adds up to more than 10 units
        /// (see UpdateDirection).
        /// </summary>
        private NavigationBarScrollDirection _direction;
        /// <summary>
        /// Last clamped offset seen by UpdateCumulativeOffsets, used to compute the delta of each
        /// call.
        /// </summary>
        private double _previousOffset;
        /// <summary>
        /// Sum of positive deltas since the last direction flip or state change, so it is zero or
        /// positive.
        /// </summary>
        private double _cumulOffsetUp;
        /// <summary>
        /// Sum of negative deltas since the last direction flip or state change, kept as a negative
        /// number, which is why thresholds compare it against -10 and -20.
        /// </summary>
        private double _cumulOffsetDown;

        /// <summary>
        /// Current header arrangement. UpdateScrollOffset changes it only after ShowUpdatedState
        /// has applied the new look, and Reset sets it directly.
        /// </summary>
        private NavigationBarState _state;

        /// <summary>
        /// Title writes the same text into both the large header and the scrolling header.
        /// LargeTitle and ScrollingTitle each overwrite only one of them, so for each header the
        /// last assignment wins.
        /// </summary>
        public static readonly BindableProperty TitleProperty =
            BindableProperty.Create(nameof(Title), typeof(string), typeof(DSNavigationBar), null, BindingMode.TwoWay, null,
                                    (bindable, oldvalue, newvalue) =>
                                    {
                                        var view = bindable as DSNavigationBar;
                                        view.LargeHeader.Text = (string)newvalue;
                                        view.ScrollingTitleHeader.Text = (string)newvalue;
                                    }, null, null);

        public string Title
        {
            get { return (string)GetValue(TitleProperty); }
            set { SetValue(TitleProperty, value); }
        }

        /// <summary>
        /// TitleColor colours both headers, while LargeTitleColor and ScrollingTitleColor each
        /// override one of them; the last assignment decides the colour.
        /// </summary>
        public static readonly BindableProperty TitleColorProperty =
            BindableProperty.Create(nameof(TitleColor), typeof(Color), typeof(DSNavigationBar), Color.Black, BindingMode.TwoWay, null,
                                    (bindable, oldvalue, newvalue) =>
                                    {
                                        var view = bindable as DSNavigationBar;
                                        view.LargeHeader.TextColor = (Color)newvalue;
                                        view.ScrollingTitleHeader.TextColor = (Color)newvalue;
                                    }, null, null);

        public Color TitleColor
        {
            get { return (Color)GetValue(TitleColorProperty); }
            set { SetValue(TitleColorProperty, value); }
        }

        /// <summary>
        /// BackColor paints the large header, plus the Header container via
        /// UpdateLargeHeaderBackColor, and also the scrolling header and NavigationHeader.
        /// LargeHeaderBackColor and ScrollingHeaderBackColor, when set later, override only their
        /// own part.
        /// </summary>
        public static readonly BindableProperty BackColorProperty =
            BindableProperty.Create(nameof(BackColor), typeof(Color), typeof(DSNavigationBar), Color.Transparent, BindingMode.TwoWay, null,
                                    (bindable, oldvalue, newvalue) =>
                                    {
                                        var view = bindable as DSNavigationBar;
                                        view.UpdateLargeHeaderBackColor((Color)newvalue);
                                        view.UpdateScrollingHeaderBackColor((Color)newvalue);
                                        view.NavigationHeader.BackgroundColor = (Color)newvalue;
                                    }, null, null);

        public Color BackColor
        {
            get { return (Color)GetValue(BackColorProperty); }
            set { SetValue(BackColorProperty, value); }
        }

        /// <summary>
        /// Shows or hides NavigationHeader only; scroll tracking and state changes go on either
        /// way.
        /// </summary>
        public static readonly BindableProperty UseHeaderLayoutProperty =
            BindableProperty.Create(nameof(UseHeaderLayout), typeof(bool), typeof(DSNavigationBar), true, BindingMode.TwoWay, null,
                                    (bindable, oldvalue, newvalue) =>
                                    {
                                        var view = bindable as DSNavigationBar;
                                        view.NavigationHeader.IsVisible = (bool)newvalue;
                                    }, null, null);

        public bool UseHeaderLayout
        {
            get { return (bool)GetValue(UseHeaderLayoutProperty); }
            set { SetValue(UseHeaderLayoutProperty, value); }
        }

        public static readonly BindableProperty LargeTitleProperty =
            BindableProperty.Create(nameof(LargeTitle), typeof(string), typeof(DSNavigationBar), null, BindingMode.TwoWay, null,
                                    (bindable, oldvalue, newvalue) =>
                                    {
                                        var view = bindable as DSNavigationBar;
                                        view.LargeHeader.Text = (string)newvalue;
                                    }, null, null);

        public string LargeTitle
        {
            get { return (string)GetValue(LargeTitleProperty); }
            set { SetValue(LargeTitleProperty, value); }
        }

        public static readonly BindableProperty LargeTitleColorProperty =
            BindableProperty.Create(nameof(LargeTitleColor), typeof(Color), typeof(DSNavigationBar), Color.Black, BindingMode.TwoWay, null,
                                    (bindable, oldvalue, newvalue) =>
                                    {
                                        var view = bindable as DSNavigationBar;
                                        view.LargeHeader.TextColor = (Color)newvalue;
                                    }, null, null);

        public Color LargeTitleColor
        {
            get { return (Color)GetValue(LargeTitleColorProperty); }
            set { SetValue(LargeTitleColorProperty, value); }
        }

        /// <summary>
        /// When false, LargeHeader is hidden, and ShowUpdatedState also stops animating it and
        /// stops raising HeaderVisibilityChanged, since it reads this property on every transition.
        /// </summary>
        public static readonly BindableProperty LargeHeaderIsIncludedProperty =
            BindableProperty.Create(nameof(LargeHeaderIsIncluded), typeof(bool), typeof(DSNavigationBar), true, BindingMode.TwoWay, null,
                                    (bindable, oldvalue, newvalue) =>
                                    {
                                        var view = bindable as DSNavigationBar;
                                        view.LargeHeader.IsVisible = (bool)newvalue;
                                    }, null, null);

        public bool LargeHeaderIsIncluded
        {
            get { return (bool)GetValue(LargeHeaderIsIncludedProperty); }
            set { SetValue(LargeHeaderIsIncludedProperty, value); }
        }

        public static readonly BindableProperty LargeHeaderBackColorProperty =
            BindableProperty.Create(nameof(LargeHeaderBackColor), typeof(Color), typeof(DSNavigationBar), Color.Transparent, BindingMode.TwoWay, null,
                                    (bindable, oldvalue, newvalue) =>
                                    {
                                        var view = bindable as DSNavigationBar;
                                        view.UpdateLargeHeaderBackColor((Color)newvalue);
                                    }, null, null);

        public Color LargeHeaderBackColor
        {
            get { return (Color)GetValue(LargeHeaderBackColorProperty); }
            set { SetValue(LargeHeaderBackColorProperty, value); }
        }

        /// <summary>
        /// The footnote flag and content below are forwarded only to LargeHeader, so they appear
        /// only in the large-title arrangement.
        /// </summary>
        public static readonly BindableProperty IsFootnoteVisibleProperty =
            BindableProperty.Create(nameof(IsFootnoteVisible), typeof(bool), typeof(DSNavigationBar), false, BindingMode.TwoWay, null,
                                    (bindable, oldvalue, newvalue) =>
                                    {
                                        var view = bindable as DSNavigationBar;
                                        view.LargeHeader.IsFootnoteVisible = (bool)newvalue;
                                    }, null, null);

        public bool IsFootnoteVisible
        {
            get { return (bool)GetValue(IsFootnoteVisibleProperty); }
            set { SetValue(IsFootnoteVisibleProperty, value); }
        }

        public static readonly BindableProperty FootnoteContentProperty =
            BindableProperty.Create(nameof(FootnoteContent), typeof(View), typeof(DSNavigationBar), null, BindingMode.TwoWay, null,
                                    (bindable, oldvalue, newvalue) =>
                                    {
                                        var view = bindable as DSNavigationBar;
                                        view.LargeHeader.FootnoteContent = (View)newvalue;
                                    }, null, null);

        public View FootnoteContent
        {
            get { return (View)GetValue(FootnoteContentProperty); }
            set { SetValue(FootnoteContentProperty, value); }
        }

        public static readonly BindableProperty ScrollingTitleProperty =
            BindableProperty.Create(nameof(ScrollingTitle), typeof(string), typeof(DSNavigationBar), null, BindingMode.TwoWay, null,
                                    (bindable, oldvalue, newvalue) =>
                                    {
                                        var view = bindable as DSNavigationBar;
                                        view.ScrollingTitleHeader.Text = (string)newvalue;
                                    }, null, null);

        public string ScrollingTitle
        {
            get { return (string)GetValue(ScrollingTitleProperty); }
            set { SetValue(ScrollingTitleProperty, value); }
        }

        public static readonly BindableProperty ScrollingTitleColorProperty =
            BindableProperty.Create(nameof(ScrollingTitleColor), typeof(Color), typeof(DSNavigationBar), Color.Black, BindingMode.TwoWay, null,
                                    (bindable, oldvalue, newvalue) =>
                                    {
                                        var view = bindable as DSNavigationBar;
                                        view.ScrollingTitleHeader.TextColor = (Color)newvalue;
                                    }, null, null);

        public Color ScrollingTitleColor
        {
            get { return (Color)GetValue(ScrollingTitleColorProperty); }
            set { SetValue(ScrollingTitleColorProperty, value); }
        }

        public static readonly BindableProperty ScrollingHeaderBackColorProperty =
            BindableProperty.Create(nameof(ScrollingHeaderBackColor), typeof(Color), typeof(DSNavigationBar), Color.Transparent, BindingMode.TwoWay, null,
                                    (bindable, oldvalue, newvalue) =>
                                    {
                                        var view = bindable as DSNavigationBar;
                                        view.UpdateScrollingHeaderBackColor((Color)newvalue);
                                    }, null, null);

        public Color ScrollingHeaderBackColor
        {
            get { return (Color)GetValue(ScrollingHeaderBackColorProperty); }
            set { SetValue(ScrollingHeaderBackColorProperty, value); }
        }

        /// <summary>
        /// Back-button settings are mirrored to both ScrollingTitleHeader and MinimumHeader, so the
        /// button matches in whichever of the two is active.
        /// </summary>
        public static readonly BindableProperty BackButtonImageSourceProperty =
            BindableProperty.Create(nameof(BackButtonImageSource), typeof(ImageSource), typeof(DSNavigationBar), null, BindingMode.TwoWay, null,
                                    (bindable, oldvalue, newvalue) =>
                                    {
                                        var view = bindable as DSNavigationBar;
                                        view.ScrollingTitleHeader.BackButtonImageSource = (ImageSource)newvalue;
                                        view.MinimumHeader.BackButtonImageSource = (ImageSource)newvalue;
                                    }, null, null);

        public ImageSource BackButtonImageSource
        {
            get { return (ImageSource)GetValue(BackButtonImageSourceProperty); }
            set { SetValue(BackButtonImageSourceProperty, value); }
        }

        /// <summary>
        /// This lambda sits in the propertyChanging position of BindableProperty.Create, so it runs
        /// before the new value is stored; it still forwards newvalue, so the children receive the
        /// incoming value. The same placement is used for the padding, visibility, command, width
        /// and height of both buttons.
        /// </summary>
        public static readonly BindableProperty BackButtonPaddingProperty =
            BindableProperty.Create(nameof(BackButtonPadding), typeof(Thickness), typeof(DSNavigationBar), default(Thickness), BindingMode.TwoWay, null,
                                    null,
                                    (bindable, oldvalue, newvalue) =>
                                    {
                                        var view = bindable as DSNavigationBar;
                                        view.ScrollingTitleHeader.BackButtonPadding = (Thickness)newvalue;
                                        view.MinimumHeader.BackButtonPadding = (Thickness)newvalue;
                                    }, null, null);

        public Thickness BackButtonPadding
        {
            get { return (Thickness)GetValue(BackButtonPaddingProperty); }
            set { SetValue(BackButtonPaddingProperty, value); }
        }

        public static readonly BindableProperty BackButtonIsVisibleProperty =
            BindableProperty.Create(nameof(BackButtonIsVisible), typeof(bool), typeof(DSNavigationBar), false, BindingMode.TwoWay, null,
                                    null,
                                    (bindable, oldvalue, newvalue) =>
                                    {
                                        var view = bindable as DSNavigationBar;
                                        view.ScrollingTitleHeader.BackButtonIsVisible = (bool)newvalue;
                                        view.MinimumHeader.BackButtonIsVisible = (bool)newvalue;
                                    }, null, null);

        public bool BackButtonIsVisible
        {
            get { return (bool)GetValue(BackButtonIsVisibleProperty); }
            set { SetValue(BackButtonIsVisibleProperty, value); }
        }

        public static readonly BindableProperty BackButtonCommandProperty =
            BindableProperty.Create(nameof(BackButtonCommand), typeof(ICommand), typeof(DSNavigationBar), null, BindingMode.TwoWay, null,
                                    null,
                                    (bindable, oldvalue, newvalue) =>
                                    {
                                        var view = bindable as DSNavigationBar;
                                        view.ScrollingTitleHeader.BackButtonCommand = (ICommand)newvalue;
                                        view.MinimumHeader.BackButtonCommand = (ICommand)newvalue;
                                    }, null, null);

        public ICommand BackButtonCommand
        {
            get { return (ICommand)GetValue(BackButtonCommandProperty); }
            set { SetValue(BackButtonCommandProperty, value); }
        }

        /// <summary>
        /// Change callbacks run only when a value is assigned, so the 24.0 default is not pushed
        /// into the child headers. They keep their own sizes until this property is set.
        /// </summary>
        public static readonly BindableProperty BackButtonWidthRequestProperty =
            BindableProperty.Create(nameof(BackButtonWidthRequest), typeof(double), typeof(DSNavigationBar), 24.0, BindingMode.TwoWay, null,
                                    null,
                                    (bindable, oldvalue, newvalue) =>
                                    {
                                        var view = bindable as DSNavigationBar;
                                        view.ScrollingTitleHeader.BackButtonWidthRequest = (double)newvalue;
                                        view.MinimumHeader.BackButtonWidthRequest = (double)newvalue;
                                    }, null, null);

        public double BackButtonWidthRequest
        {
            get { return (double)GetValue(BackButtonWidthRequestProperty); }
            set { SetValue(BackButtonWidthRequestProperty, value); }
        }

        public static readonly BindableProperty BackButtonHeightRequestProperty =
            BindableProperty.Create(nameof(BackButtonHeightRequest), typeof(double), typeof(DSNavigationBar), 24.0, BindingMode.TwoWay, null,
                                    null,
                                    (bindable, oldvalue, newvalue) =>
                                    {
                                        var view = bindable as DSNavigationBar;
                                        view.ScrollingTitleHeader.BackButtonHeightRequest = (double)newvalue;
                                        view.MinimumHeader.BackButtonHeightRequest = (double)newvalue;
                                    }, null, null);

        public double BackButtonHeightRequest
        {
            get { return (double)GetValue(BackButtonHeightRequestProperty); }
            set { SetValue(BackButtonHeightRequestProperty, value); }
        }

        /// <summary>
        /// Like the back-button image, the right-button image uses the propertyChanged position and
        /// is mirrored to both headers.
        /// </summary>
        public static readonly BindableProperty RightButtonImageSourceProperty =
            BindableProperty.Create(nameof(RightButtonImageSource), typeof(ImageSource), typeof(DSNavigationBar), null, BindingMode.TwoWay, null,
                                    (bindable, oldvalue, newvalue) =>
                                    {
                                        var view = bindable as DSNavigationBar;
                                        view.ScrollingTitleHeader.RightButtonImageSource = (ImageSource)newvalue;
                                        view.MinimumHeader.RightButtonImageSource = (ImageSource)newvalue;
                                    }, null, null);

        public ImageSource RightButtonImageSource
        {
            get { return (ImageSource)GetValue(RightButtonImageSourceProperty); }
            set { SetValue(RightButtonImageSourceProperty, value); }
        }

        public static readonly BindableProperty RightButtonPaddingProperty =
            BindableProperty.Create(nameof(RightButtonPadding), typeof(Thickness), typeof(DSNavigationBar), default(Thickness), BindingMode.TwoWay, null,
                                    null,
                                    (bindable, oldvalue, newvalue) =>
                                    {
                                        var view = bindable as DSNavigationBar;
                                        view.ScrollingTitleHeader.RightButtonPadding = (Thickness)newvalue;
                                        view.MinimumHeader.RightButtonPadding = (Thickness)newvalue;
                                    }, null, null);

        public Thickness RightButtonPadding
        {
            get { return (Thickness)GetValue(RightButtonPaddingProperty); }
            set { SetValue(RightButtonPaddingProperty, value); }
        }

        public static readonly BindableProperty RightButtonIsVisibleProperty =
            BindableProperty.Create(nameof(RightButtonIsVisible), typeof(bool), typeof(DSNavigationBar), false, BindingMode.TwoWay, null,
                                    null,
                                    (bindable, oldvalue, newvalue) =>
                                    {
                                        var view = bindable as DSNavigationBar;
                                        view.ScrollingTitleHeader.RightButtonIsVisible = (bool)newvalue;
                                        view.MinimumHeader.RightButtonIsVisible = (bool)newvalue;
                                    }, null, null);

        public bool RightButtonIsVisible
        {
            get { return (bool)GetValue(RightButtonIsVisibleProperty); }
            set { SetValue(RightButtonIsVisibleProperty, value); }
        }

        public static readonly BindableProperty RightButtonCommandProperty =
            BindableProperty.Create(nameof(RightButtonCommand), typeof(ICommand), typeof(DSNavigationBar), null, BindingMode.TwoWay, null,
                                    null,
                                    (bindable, oldvalue, newvalue) =>
                                    {
                                        var view = bindable as DSNavigationBar;
                                        view.ScrollingTitleHeader.RightButtonCommand = (ICommand)newvalue;
                                        view.MinimumHeader.RightButtonCommand = (ICommand)newvalue;
                                    }, null, null);

        public ICommand RightButtonCommand
        {
            get { return (ICommand)GetValue(RightButtonCommandProperty); }
            set { SetValue(RightButtonCommandProperty, value); }
        }

        public static readonly BindableProperty RightButtonWidthRequestProperty =
            BindableProperty.Create(nameof(RightButtonWidthRequest), typeof(double), typeof(DSNavigationBar), 24.0, BindingMode.TwoWay, null,
                                    null,
                                    (bindable, oldvalue, newvalue) =>
                                    {
                                        var view = bindable as DSNavigationBar;
                                        view.ScrollingTitleHeader.RightButtonWidthRequest = (double)newvalue;
                                        view.MinimumHeader.RightButtonWidthRequest = (double)newvalue;
                                    }, null, null);

        public double RightButtonWidthRequest
        {
            get { return (double)GetValue(RightButtonWidthRequestProperty); }
            set { SetValue(RightButtonWidthRequestProperty, value); }
        }

        public static readonly BindableProperty RightButtonHeightRequestProperty =
            BindableProperty.Create(nameof(RightButtonHeightRequest), typeof(double), typeof(DSNavigationBar), 24.0, BindingMode.TwoWay, null,
                                    null,
                                    (bindable, oldvalue, newvalue) =>
                                    {
                                        var view = bindable as DSNavigationBar;
                                        view.ScrollingTitleHeader.RightButtonHeightRequest = (double)newvalue;
                                        view.MinimumHeader.RightButtonHeightRequest = (double)newvalue;
                                    }, null, null);

        public double RightButtonHeightRequest
        {
            get { return (double)GetValue(RightButtonHeightRequestProperty); }
            set { SetValue(RightButtonHeightRequestProperty, value); }
        }

        /// <summary>
        /// Thresholds in the units passed to UpdateScrollOffset. At 62 or more the minimum and
        /// large headers give way, and scrolling back below 62 restores them. Scrolling back brings
        /// in the scrolling-title header only while the offset is above 82.
        /// </summary>
        private const double LARGE_TITLE_THRESHOLD_OFFSET = 62;
        private const double NO_TITLE_THRESHOLD_OFFSET = 82;

        /// <summary>
        /// Reset has to come after InitializeComponent because it reaches the named XAML headers.
        /// </summary>
        public DSNavigationBar()
        {
            InitializeComponent();
            Reset();
        }

        /// <summary>
        /// Raised on every state change and on each Reset, but only while LargeHeaderIsIncluded is
        /// true. The value is true only for MinimumAndLargeTitleHeaders; moving between the other
        /// two states raises false again.
        /// </summary>
        public event EventHandler<bool> HeaderVisibilityChanged;

        /// <summary>
        /// It is the responsibility of this class to reset the state if required, recommend to call it when page is disappearing
        /// </summary>
        public void Reset()
        {
            // Starting as Up means the first reversal needs the offset to shrink by more than 10
            // units in total.
            _direction = NavigationBarScrollDirection.Up;
            _previousOffset = 0;
            _cumulOffsetUp = 0;
            _cumulOffsetDown = 0;
            _state = NavigationBarState.MinimumAndLargeTitleHeaders;

            // With all trackers at zero, offset 0 gives a zero delta and no transition, so this
            // call only puts the Header back at TranslationY 0. InitialState is then needed
            // because no transition applied the visuals.
            UpdateScrollOffset(0);
            InitialState(_state);
        }

        /// <summary>
        /// Updates the scroll offset, recommended to call this method in onScroll event of the content
        /// </summary>
        public void UpdateScrollOffset(double offset)
        {
            // Starts from the current state; a case below may replace it, and any change is
            // applied once at the end.
            var stateToUpdate = _state;

            // Negative offsets, such as an overscroll past the top, count as 0. The header
            // therefore never moves below its rest position, and movement past the top adds
            // nothing to the down sum.
            UpdateOffset(ref offset);
            // The Header moves up by exactly the content offset, so it scrolls away together with
            // the content.
            Header.TranslationY = -offset;
            // This must run before the switch, because the cases read the direction and the sums
            // it updates.
            UpdateCumulativeOffsets(offset);

            switch (_state)
            {
                // Reaching 62 leaves this state whatever the direction. For example, a jump from
                // 40 to 70 goes straight to NoTitleHeader.
                case NavigationBarState.MinimumAndLargeTitleHeaders:
                    if (offset >= LARGE_TITLE_THRESHOLD_OFFSET)
                    {
                        stateToUpdate = NavigationBarState.NoTitleHeader;
                    }
                    break;
                // Here only shrinking offsets matter. While the direction is Up nothing changes,
                // even if the offset has slipped under 62 by less than the 10-unit reversal
                // margin.
                case NavigationBarState.NoTitleHeader:
                    if (_direction == NavigationBarScrollDirection.Down)
                    {
                        // Example: at 300 with direction Up, offsets 295 and 288 bring the down
                        // sum to -12, which flips the direction to Down and zeroes the sums. Then
                        // 280, 270 and 260 bring the sum to -28, and with 260 above 82 the
                        // scrolling title shows. Between 62 and 82 nothing changes.
                        if (offset > NO_TITLE_THRESHOLD_OFFSET && _cumulOffsetDown < -20)
                        {
                            stateToUpdate = NavigationBarState.ScrollingTitleHeader;
                        }
                        else if (offset < LARGE_TITLE_THRESHOLD_OFFSET)
                        {
                            stateToUpdate = NavigationBarState.MinimumAndLargeTitleHeaders;
                        }
                    }
                    break;
                // Example: at 200 with direction Down, offsets 206 and 212 bring the up sum to 12,
                // which flips the direction to Up and zeroes it; then 222 and 234 bring it to 22
                // and the scrolling title hides again. Shrinking below 62 goes straight back to
                // the full headers. The two conditions need opposite directions, so at most one
                // applies.
                case NavigationBarState.ScrollingTitleHeader:
                    if (_direction == NavigationBarScrollDirection.Up && _cumulOffsetUp > 20)
                    {
                        stateToUpdate = NavigationBarState.NoTitleHeader;
                    }
                    if (_direction == NavigationBarScrollDirection.Down && offset < LARGE_TITLE_THRESHOLD_OFFSET)
                    {
                        stateToUpdate = NavigationBarState.MinimumAndLargeTitleHeaders;
                    }
                    break;
            }

            // The new look is shown before _state changes. The sums are zeroed so the next
            // threshold counts from this point, but _direction is kept.
            if (stateToUpdate != _state)
            {
                ShowUpdatedState(stateToUpdate);
                _state = stateToUpdate;
                _cumulOffsetUp = 0;
                _cumulOffsetDown = 0;
            }
        }

        /// <summary>
        /// Applies a state's visuals directly, without the transition check in UpdateScrollOffset;
        /// Reset uses it because its own offset update never fires a transition.
        /// </summary>
        private void InitialState(NavigationBarState state)
        {
            ShowUpdatedState(state);
        }

        private void ShowUpdatedState(NavigationBarState state)
        {
            // True only for MinimumAndLargeTitleHeaders, and the minimum and large headers fade in
            // or out together on this one flag.
            var isMinimumStateVisible = state == NavigationBarState.MinimumAndLargeTitleHeaders;

            MinimumHeader.HandleOpacityWithAnimation(isMinimumStateVisible);

            if (LargeHeaderIsIncluded)
            {
                HeaderVisibilityChanged?.Invoke(this, isMinimumStateVisible);
                LargeHeader.HandleOpacityWithAnimation(isMinimumStateVisible);
            }

            ScrollingTitleHeader.HandleVisibilityWithAnimation(state == NavigationBarState.ScrollingTitleHeader);

            // Input transparency decides which layer gets touches. With the full headers shown,
            // ScrollingTitleHeader is made transparent so it cannot catch touches meant for the
            // headers it overlays in this state.
            if (state == NavigationBarState.MinimumAndLargeTitleHeaders)
            {
                InputTransparent = false;
                Grid.InputTransparent = false;
                Layout.InputTransparent = false;
                Header.InputTransparent = false;
                MinimumHeader.InputTransparent = false;
                LargeHeader.InputTransparent = false;
                ScrollingTitleHeader.InputTransparent = true;
            }
            else if (state == NavigationBarState.ScrollingTitleHeader)
            {
                // The scrolling title is the only header that takes touches, while the containers
                // stay hit-testable so touches can reach it.
                InputTransparent = false;
                Grid.InputTransparent = false;
                Layout.InputTransparent = false;
                Header.InputTransparent = false;
                MinimumHeader.InputTransparent = true;
                LargeHeader.InputTransparent = true;
                ScrollingTitleHeader.InputTransparent = false;
            }
            else
            {
                // For NoTitleHeader and any other value, the whole bar ignores touches, including
                // this view and its containers, so they reach whatever lies beneath it.
                InputTransparent = true;
                Grid.InputTransparent = true;
                Layout.InputTransparent = true;
                Header.InputTransparent = true;
                MinimumHeader.InputTransparent = true;
                LargeHeader.InputTransparent = true;
                ScrollingTitleHeader.InputTransparent = true;
            }            
        }

        /// <summary>
        /// Returns the opposite direction only when movement against the current one, counted since
        /// the last reset, exceeds 10 units; otherwise it returns None, meaning keep the current
        /// one. The sums are not cleared by movement in the current direction, so small opposite
        /// jitters add up across calls until they pass 10 or a state change clears them.
        /// </summary>
        private NavigationBarScrollDirection UpdateDirection()
        {
            var direction = NavigationBarScrollDirection.None;
            if (_cumulOffsetDown < -10 && _direction == NavigationBarScrollDirection.Up)
            {
                direction = NavigationBarScrollDirection.Down;
            }
            else if (_cumulOffsetUp > 10 && _direction == NavigationBarScrollDirection.Down)
            {
                direction = NavigationBarScrollDirection.Up;
            }
            return direction;
        }

        /// <summary>
        /// Stores a non-None result in _direction and reports whether it differs from the direction
        /// held before the call.
        /// </summary>
        private bool HasChangedDirection()
        {
            var oldDirection = _direction;
            var newDirection = UpdateDirection();

            if (newDirection != NavigationBarScrollDirection.None)
            {
                _direction = newDirection;
            }

            return _direction != oldDirection;
        }

        /// <summary>
        /// The offset is passed by ref, so the caller uses the clamped value for both the
        /// translation and the sums.
        /// </summary>
        private void UpdateOffset(ref double offset)
        {
            if (offset < 0)
            {
                offset = 0;
            }
        }

        private void UpdateCumulativeOffsets(double offset)
        {
            // A zero delta leaves both sums unchanged, as Reset relies on.
            var delta = offset - _previousOffset;
            if (delta > 0)
            {
                _cumulOffsetUp += delta;
            }

            if (delta < 0)
            {
                _cumulOffsetDown += delta;
            }

            _previousOffset = offset;

            // A reversal also discards the delta that caused it, so the thresholds in
            // UpdateScrollOffset count only movement after the flip.
            if (HasChangedDirection())
            {
                _cumulOffsetUp = 0;
                _cumulOffsetDown = 0;
            }
        }

        /// <summary>
        /// Also colours Header, the element UpdateScrollOffset translates, so a large-header colour
        /// covers that whole container too.
        /// </summary>
        private void UpdateLargeHeaderBackColor(Color backColor)
        {
            Header.BackgroundColor = backColor;
            LargeHeader.BackColor = backColor;
        }

        /// <summary>
        /// Only the scrolling header is coloured here; BackColor colours NavigationHeader
        /// separately.
        /// </summary>
        private void UpdateScrollingHeaderBackColor(Color backColor)
        {
            ScrollingTitleHeader.BackColor = backColor;
        }
    }
}
