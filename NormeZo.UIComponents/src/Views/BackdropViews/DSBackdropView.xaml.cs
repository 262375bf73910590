/*
 * Runs a bottom-sheet style backdrop: a back layer with an optional header, and a front panel that
 * slides vertically between three resting offsets (Full, Middle, Minimized) and can scroll its own
 * content once fully open. Size changes of the back, front and header containers feed
 * UpdateFrontViewPosition, which measures the content, recomputes the offset table via
 * UpdateFrontViewPositionByStates and places the panel at InitialState. Pan events then either
 * drag the panel or scroll its content, and a finished pan snaps the panel to a state or lets the
 * content coast. Every change of the panel's TranslationY updates the shadow, corner radius and
 * drag icon, and raises StateChanged.
 */
using System;
using System.Threading.Tasks;
using System.Windows.Input;
using NormeZo.Utils.Extensions.Doubles;
using Xamarin.Forms;

namespace NormeZo.UIComponents.Views.BackdropViews
{
    public partial class DSBackdropView : IDisposable
    {
        /// <summary>
        /// Pan distance, in layout units, that must be exceeded before a gesture moves anything;
        /// smaller movements let taps on the panel pass without nudging it.
        /// </summary>
        private const double MIN_PAN_EPSILON = 20;
        /// <summary>
        /// Animation handle name, shared by the inertia scroll and by the AbortAnimation calls that
        /// stop it when a new pan starts or the layout is recomputed.
        /// </summary>
        private const string ANIMATION_SCROLL_FRONT_CONTENT_WITH_INERTIA_NAME = "ScrollFrontContentWithInertia";
        /// <summary>
        /// A FrontViewMiddlePositionPercent at or below this value makes the Middle offset follow
        /// the back content height instead of a percentage.
        /// </summary>
        private const int ADAPT_FRONT_VIEW_MIDDLE_POSITION_TO_BACK_VIEW_CONTENT = 0;
        /// <summary>
        /// Back content height, front content height plus drag icon, and header height, all
        /// refreshed by UpdateFrontViewPosition and read when the state offsets are computed.
        /// </summary>
        private double BackContentHeight;
        private double FrontContentHeight;
        private double HeaderContentHeight;
        /// <summary>
        /// TranslationY of FrontViewContainer for each resting state. Dragging has no entry, so
        /// every lookup must avoid that key.
        /// </summary>
        private readonly System.Collections.Generic.Dictionary<DSBackdropState, double> _frontViewPositionByStates;
        /// <summary>
        /// True when the front content plus header is taller than the view, so upward pans at Full
        /// scroll the content instead of stopping.
        /// </summary>
        private bool _isFrontContentScrollable;
        /// <summary>
        /// Lowest allowed TranslationY of FrontContentContainer (zero or negative): at this value
        /// the content bottom meets the view bottom while the panel sits at Full.
        /// </summary>
        private double _minFrontContentContainerTranslationY;
        /// <summary>
        /// Panel and content translations captured when a pan starts; the running handler subtracts
        /// how far each has moved since then to find the part of the pan not yet applied.
        /// </summary>
        private double _startFrontContentTranslationY;
        private double _startFrontViewTranslationY;
        /// <summary>
        /// Delta from the latest running pan event; its sign chooses the snap direction on release
        /// and its size sets the inertia distance and duration.
        /// </summary>
        private double _lastDeltaScrollY;
        /// <summary>
        /// Movement since the pan began while it is still under MIN_PAN_EPSILON. Nothing moves
        /// during that phase.
        /// </summary>
        private double _totalMinPanGesture;
        /// <summary>
        /// Set once by Dispose(bool) so handlers are detached only once.
        /// </summary>
        private bool _disposed;

        public static readonly BindableProperty InitialStateProperty = BindableProperty.Create(
            nameof(InitialState),
            typeof(DSBackdropState),
            typeof(DSBackdropView),
            DSBackdropState.Middle,
            BindingMode.TwoWay);

        /// <summary>
        /// On Android the command goes to the drag icon container's own ClickedCommand; on every
        /// other platform it is attached to the tap gesture recognizer.
        /// </summary>
        public static readonly BindableProperty DragIconClickedCommandProperty = BindableProperty.Create(
            nameof(DragIconClickedCommand),
            typeof(ICommand),
            typeof(DSBackdropView),
            default(ICommand),
            BindingMode.TwoWay, propertyChanged: (bindable, oldValue, newValue) =>
            {
                if (Xamarin.Forms.Device.RuntimePlatform == Xamarin.Forms.Device.Android)
                {
                    ((DSBackdropView)bindable).DragIconContainer.ClickedCommand = (ICommand)newValue;
                }
                else
                {
                    ((DSBackdropView)bindable).DragIconTapGestureRecognizer.Command = (ICommand)newValue;
                }
            });

        /// <summary>
        /// The back, front and header content properties simply place the new view in its
        /// container; the containers' SizeChanged handlers then trigger the relayout.
        /// </summary>
        public static readonly BindableProperty BackViewContentProperty = BindableProperty.Create(
            nameof(BackViewContent),
            typeof(View),
            typeof(DSBackdropView),
            default(View),
            BindingMode.TwoWay, propertyChanged: (bindable, oldValue, newValue) =>
            {
                ((DSBackdropView)bindable).BackContentContainer.Content = (View)newValue;
            });

        public static readonly BindableProperty FrontViewContentProperty = BindableProperty.Create(
            nameof(FrontViewContent),
            typeof(View),
            typeof(DSBackdropView),
            default(View),
            BindingMode.TwoWay, propertyChanged: (bindable, oldValue, newValue) =>
            {
                ((DSBackdropView)bindable).FrontContent.Content = (View)newValue;
            });

        public static readonly BindableProperty HeaderViewContentProperty = BindableProperty.Create(
            nameof(HeaderViewContent),
            typeof(View),
            typeof(DSBackdropView),
            default(View),
            BindingMode.TwoWay, propertyChanged: (bindable, oldValue, newValue) =>
            {
                ((DSBackdropView)bindable).HeaderContentContainer.Content = (View)newValue;
            });

        public static readonly BindableProperty FrontViewBackgroundColorProperty = BindableProperty.Create(
            nameof(FrontViewBackgroundColor),
            typeof(Color),
            typeof(DSBackdropView),
            DesignSystem.DSConstants.WHITE_COLOR,
            BindingMode.TwoWay, propertyChanged: (bindable, oldValue, newValue) =>
            {
                ((DSBackdropView)bindable).FrontView.BackgroundColor = (Color)newValue;
            });

        public static readonly BindableProperty FrontViewBorderRadiusProperty = BindableProperty.Create(
            nameof(FrontViewBorderRadius),
            typeof(double),
            typeof(DSBackdropView),
            24.0,
            BindingMode.TwoWay, propertyChanged: (bindable, oldValue, newValue) => { ((DSBackdropView)bindable).FrontView.BorderRadius = (double)newValue; });

        /// <summary>
        /// Setting a width also centers the panel horizontally, so a narrower panel stays in the
        /// middle of wider screens.
        /// </summary>
        public static readonly BindableProperty FrontViewMaxWidthProperty = BindableProperty.Create(
            nameof(FrontViewMaxWidth),
            typeof(double),
            typeof(DSBackdropView),
            0.0,
            BindingMode.TwoWay, propertyChanged: (bindable, oldValue, newValue) => {
                ((DSBackdropView)bindable).FrontViewContainer.WidthRequest = (double) newValue;
                ((DSBackdropView)bindable).FrontViewContainer.HorizontalOptions = LayoutOptions.CenterAndExpand;
            });

        /// <summary>
        /// Only recomputes the offset table; the panel stays where it is until the next relayout or
        /// state change.
        /// </summary>
        public static readonly BindableProperty FrontViewMinHeightProperty = BindableProperty.Create(
            nameof(FrontViewMinHeight),
            typeof(double),
            typeof(DSBackdropView),
            44.0,
            BindingMode.TwoWay, propertyChanged: (bindable, oldValue, newValue) => { ((DSBackdropView)bindable).UpdateFrontViewPositionByStates(); });

        /// <summary>
        /// Unlike FrontViewMinHeight this triggers a full relayout, which also moves the panel to
        /// its new InitialState offset.
        /// </summary>
        public static readonly BindableProperty FrontViewMiddlePositionPercentProperty = BindableProperty.Create(
            nameof(FrontViewMiddlePositionPercent),
            typeof(int),
            typeof(DSBackdropView),
            0,
            BindingMode.TwoWay, propertyChanged: (bindable, oldValue, newValue) => { ((DSBackdropView)bindable).UpdateFrontViewPosition(); });

        /// <summary>
        /// One-shot flag: the next relayout slides the panel in over 250 ms and then clears it, so
        /// later relayouts jump into place.
        /// </summary>
        public static readonly BindableProperty ShowFrontViewWithAnimationProperty = BindableProperty.Create(
            nameof(ShowFrontViewWithAnimation),
            typeof(bool),
            typeof(DSBackdropView),
            false,
            BindingMode.TwoWay);

        /// <summary>
        /// When false, the Minimized offset equals Middle, so the panel cannot be dragged lower
        /// than Middle.
        /// </summary>
        public static readonly BindableProperty CanMinifyFrontViewProperty = BindableProperty.Create(
            nameof(CanMinifyFrontView),
            typeof(bool),
            typeof(DSBackdropView),
            true,
            BindingMode.TwoWay);

        /// <summary>
        /// The two floating flags remove the back view's top margin (header) or bottom margin
        /// (front panel strip), letting the back view run under those parts.
        /// </summary>
        public static readonly BindableProperty IsFloatingHeaderViewProperty = BindableProperty.Create(
            nameof(IsFloatingHeaderView),
            typeof(bool),
            typeof(DSBackdropView),
            false,
            BindingMode.TwoWay);

        public static readonly BindableProperty IsFloatingFrontViewProperty = BindableProperty.Create(
            nameof(IsFloatingFrontView),
            typeof(bool),
            typeof(DSBackdropView),
            false,
            BindingMode.TwoWay);

        /// <summary>
        /// When true, a relayout keeps the front content's current scroll offset instead of
        /// resetting it to zero.
        /// </summary>
        public static readonly BindableProperty DisableScrollResetOnSizeChangedProperty = BindableProperty.Create(
            nameof(DisableScrollResetOnSizeChanged),
            typeof(bool),
            typeof(DSBackdropView),
            false,
            BindingMode.TwoWay);

        /// <summary>
        /// Raised on every panel TranslationY change, including repeated Dragging values while a
        /// pan moves it.
        /// </summary>
        public event EventHandler<DSBackdropState> StateChanged;
        /// <summary>
        /// Forwards the raw pan events, with the original sender, before this view handles them.
        /// </summary>
        public event EventHandler<Xamarin.Forms.PanUpdatedEventArgs> FrontViewPanUpdated;
        /// <summary>
        /// Carries true while the front content is scrolled away from its top (TranslationY not
        /// zero).
        /// </summary>
        public event EventHandler<bool> FrontContentScrolled;

        /// <summary>
        /// Pushes the bindable defaults onto FrontView once, because property-changed callbacks do
        /// not run for default values, then wires the layout, translation and pan handlers.
        /// </summary>
        public DSBackdropView()
        {
            InitializeComponent();
            FrontView.BackgroundColor = FrontViewBackgroundColor;
            FrontView.BorderRadius = FrontViewBorderRadius;
            BackContentContainer.SizeChanged += ViewContentOnSizeChanged;
            FrontContentContainer.SizeChanged += ViewContentOnSizeChanged;
            HeaderContentContainer.SizeChanged += ViewContentOnSizeChanged;
            FrontViewContainer.PropertyChanged += FrontViewOnPropertyChanged;
            FrontContentContainer.PropertyChanged += FrontContentContainerOnPropertyChanged;
            FrontView.PanUpdated += FrontViewPanGestureRecognizerOnPanUpdated;
            // Starts all offsets at zero; they hold real values only after a layout with a
            // positive Height.
            _frontViewPositionByStates = new System.Collections.Generic.Dictionary<DSBackdropState, double>
            {
                {
                    DSBackdropState.Full,
                    0
                },
                {
                    DSBackdropState.Middle,
                    0
                },
                {
                    DSBackdropState.Minimized,
                    0
                },
            };
        }

        private void ViewContentOnSizeChanged(object sender, EventArgs e)
        {
            UpdateFrontViewPosition();
        }

        /// <summary>
        /// Recomputes all measurements and moves the panel to the InitialState offset; called on
        /// any size change of the three containers and when the middle percentage changes.
        /// </summary>
        private void UpdateFrontViewPosition()
        {
            this.AbortAnimation(ANIMATION_SCROLL_FRONT_CONTENT_WITH_INERTIA_NAME);
            // Parks the panel just below the view first, so if the front content has no height yet
            // the panel stays hidden; this also hides the shadow via the TranslationY handler.
            FrontViewContainer.TranslationY = Height;
            if (!DisableScrollResetOnSizeChanged)
            {
                FrontContentContainer.TranslationY = 0;
            }

            // A null content makes the nullable comparison false, giving a back height of zero.
            if(BackContentContainer.Content?.Height > 0)
            {
                // For a ScrollView the inner content height is used, so the full scrollable height
                // counts rather than the viewport height.
                if (BackContentContainer.Content is ScrollView scrollView)
                {
                    BackContentHeight = scrollView.Content.Height;
                }
                else
                {
                    BackContentHeight = BackContentContainer.Content.Height;
                }
            }
            else
            {
                BackContentHeight = 0;
            }
           
            FrontContentHeight = FrontContent.Height > 0 ? FrontContent.Height : 0;
            HeaderContentHeight = HeaderContentContainer.Height > 0 ? HeaderContentContainer.Height : 0;

            // No front content height yet: the panel stays parked below the view until a later
            // size change arrives.
            if (FrontContentHeight <= 0)
                return;

            // The drag icon sits above the front content, so its measured height with margins is
            // added to get the panel's full height.
            FrontContentHeight += BackdropDragIcon.Measure(Width, double.PositiveInfinity, MeasureFlags.IncludeMargins).Request.Height;
            // Example: Height 800, header 60, front 1000 gives -260, so the content can scroll up
            // 260; a front of 500 gives 240, clamped to 0 and marking the content as not
            // scrollable.
            _minFrontContentContainerTranslationY = System.Math.Min(Height - HeaderContentHeight - FrontContentHeight, 0);
            _isFrontContentScrollable = _minFrontContentContainerTranslationY < 0;

            UpdateFrontViewPositionByStates();

            // TranslateTo is not awaited here, so the flag is cleared as soon as the animation
            // starts.
            if (ShowFrontViewWithAnimation)
            {
                FrontViewContainer.TranslateTo(0, _frontViewPositionByStates[InitialState], 250);
                ShowFrontViewWithAnimation = false;
            }
            else
            {
                FrontViewContainer.TranslationY = _frontViewPositionByStates[InitialState];
            }
        }

        /// <summary>
        /// Fills the offset table and the back view margins from Height, header, back and front
        /// heights; does nothing before the view has a positive Height.
        /// </summary>
        private void UpdateFrontViewPositionByStates()
        {
            if (Height <= 0)
                return;

            var headerContentHeight = HeaderContentHeight >= 0 ? HeaderContentHeight : 0;

            // Lowest resting position: the panel shows only FrontViewMinHeight at the bottom. It
            // caps the Middle offset below and is the Minimized offset when minifying is allowed.
            var frontViewMiddlePosition =  Height - FrontViewMinHeight;

            double frontViewFullPosition;
            if (FrontViewMiddlePositionPercent > ADAPT_FRONT_VIEW_MIDDLE_POSITION_TO_BACK_VIEW_CONTENT)
            {
                // The percentage is the share of the area below the header that the panel covers.
                // Example: Height 800, header 60, 40 percent gives 60 + 740 × 0.6 = 504.
                frontViewFullPosition = headerContentHeight + ((Height - headerContentHeight) * ((100d - FrontViewMiddlePositionPercent)/100));
            }
            else
            {
                // Middle sits just below the back content, but no lower than needed to show the
                // whole front panel. Example: Height 800, header 60, back 300, front 200 gives
                // max(360, 600) = 600.
                frontViewFullPosition = System.Math.Max(HeaderContentHeight + BackContentHeight, Height - FrontContentHeight);
            }

            // Keeps Middle at or above the lowest resting position; with Height 800 and min height
            // 44, a computed 780 becomes 756.
            frontViewFullPosition = System.Math.Min(frontViewFullPosition, frontViewMiddlePosition);

            var frontViewContainerMinStateY = Height - FrontViewMinHeight;
            frontViewContainerMinStateY = CanMinifyFrontView
                ? frontViewContainerMinStateY
                : frontViewFullPosition;

            _frontViewPositionByStates[DSBackdropState.Full] = headerContentHeight;
            _frontViewPositionByStates[DSBackdropState.Middle] = frontViewFullPosition;
            _frontViewPositionByStates[DSBackdropState.Minimized] = frontViewContainerMinStateY;
            
            // The bottom margin equals the strip of the panel visible when Minimized, so back
            // content is not hidden behind it unless the front view floats.
            BackView.Margin = new Thickness(0, IsFloatingHeaderView ? 0 : headerContentHeight, 0,
                IsFloatingFrontView ? 0 : Height - frontViewContainerMinStateY);
        }

        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        /// <summary>
        /// Detaches the size, property and pan handlers only when called from Dispose, and the flag
        /// makes any later call do nothing.
        /// </summary>
        protected virtual void Dispose(bool disposing)
        {
            if (!_disposed)
            {
                if (disposing)
                {
                    BackView.Content.SizeChanged -= ViewContentOnSizeChanged;
                    FrontContentContainer.SizeChanged -= ViewContentOnSizeChanged;
                    HeaderContentContainer.SizeChanged -= ViewContentOnSizeChanged;
                    FrontViewContainer.PropertyChanged -= FrontViewOnPropertyChanged;
                    FrontContentContainer.PropertyChanged -= FrontContentContainerOnPropertyChanged;
                    FrontView.PanUpdated -= FrontViewPanGestureRecognizerOnPanUpdated;
                }

                _disposed = true;
            }
        }

        /// <summary>
        /// Animates the panel to a state's offset over 150 ms with CubicOut; the resulting
        /// TranslationY changes raise StateChanged as the panel passes and reaches the offset.
        /// </summary>
        public async Task ChangeBackDropStateWithAnimation(DSBackdropState state)
        {
            // Dragging has no offset entry, so it is ignored rather than looked up.
            if (state == DSBackdropState.Dragging)
                return;

            await FrontViewContainer.TranslateTo(0, _frontViewPositionByStates[state], 150, Easing.CubicOut);

            // After the panel settles at Middle or Minimized the content scroll is reset, so the
            // panel reopens with its content at the top; at Full the scroll is kept.
            if (state == DSBackdropState.Minimized || state == DSBackdropState.Middle)
            {
                FrontContentContainer.TranslationY = 0;
            }
        }

        /// <summary>
        /// Sets the panel offset directly with no clamping; the TranslationY handler still updates
        /// the visuals and raises StateChanged.
        /// </summary>
        public void TranslateFrontViewYPosition(double value)
        {
            FrontViewContainer.TranslationY = value;
        }

        private void FrontViewOnPropertyChanged(object sender, System.ComponentModel.PropertyChangedEventArgs e)
        {
            if (e.PropertyName == nameof(FrontViewContainer.TranslationY))
            {
                // The shadow is hidden both at Full and when the panel is parked off-screen at
                // Height.
                BackdropShadow.IsVisible = FrontViewContainer.TranslationY != _frontViewPositionByStates[DSBackdropState.Full] && FrontViewContainer.TranslationY != this.Height;

                var middlePosition = _frontViewPositionByStates[DSBackdropState.Middle];
                // handle front view floating out of screen when front view position is 0. if so dont apply border radius
                if (middlePosition <= 0)
                {
                    FrontView.BorderRadius = 0;
                    BackdropDragIcon.Progress = 0;
                }
                else
                {
                    // At or below Middle the panel keeps full corners; between Full and Middle the
                    // radius and icon progress scale linearly. Example: Full 60, Middle 400,
                    // radius 24, Y 230 gives 0.5, so radius 12 and progress 0.5.
                    if (FrontViewContainer.TranslationY >= middlePosition)
                    {
                        FrontView.BorderRadius = FrontViewBorderRadius;
                        BackdropDragIcon.Progress = 1;
                    }
                    else
                    {
                        var fullPosition = _frontViewPositionByStates[DSBackdropState.Full];
                        var percent = (FrontViewContainer.TranslationY - fullPosition) / (middlePosition - fullPosition);
                        var borderRadius = percent * FrontViewBorderRadius;
                        FrontView.BorderRadius = borderRadius;
                        BackdropDragIcon.Progress = (float)percent;
                    }
                }

                // Full is checked first and Middle before Minimized, so when two offsets coincide
                // (such as Middle and Minimized with CanMinifyFrontView false) the earlier state
                // is reported.
                if (FrontViewContainer.TranslationY.IsApproximatelyEqualTo(_frontViewPositionByStates[DSBackdropState.Full]))
                {
                    StateChanged?.Invoke(this, DSBackdropState.Full);
                    // Writing InitialState (two-way) stores the last resting state, so the next
                    // relayout puts the panel back where the user left it.
                    InitialState = DSBackdropState.Full;
                }
                else if (FrontViewContainer.TranslationY.IsApproximatelyEqualTo(_frontViewPositionByStates[DSBackdropState.Middle]))
                {
                    StateChanged?.Invoke(this, DSBackdropState.Middle);
                    InitialState = DSBackdropState.Middle;
                }
                else if (FrontViewContainer.TranslationY.IsApproximatelyEqualTo(_frontViewPositionByStates[DSBackdropState.Minimized]))
                {
                    StateChanged?.Invoke(this, DSBackdropState.Minimized);
                    InitialState = DSBackdropState.Minimized;
                }
                else
                {
                    StateChanged?.Invoke(this, DSBackdropState.Dragging);
                }
            }
        }

        private void FrontContentContainerOnPropertyChanged(object sender, System.ComponentModel.PropertyChangedEventArgs e)
        {
            if (e.PropertyName == nameof(FrontContentContainer.TranslationY))
            {
                FrontContentScrolled?.Invoke(this, FrontContentContainer.TranslationY != 0);
            }
        }

        /// <summary>
        /// Started and Completed/Canceled bracket each gesture; Running events carry the total Y
        /// movement since the start of the pan.
        /// </summary>
        private void FrontViewPanGestureRecognizerOnPanUpdated(object sender, PanUpdatedEventArgs e)
        {
            FrontViewPanUpdated?.Invoke(sender, e);
            switch (e.StatusType)
            {
                case GestureStatus.Started:
                    OnPanUpdatedStateTypeStarted();
                    break;

                case GestureStatus.Running:
                    OnPanUpdatedStateTypeRunning(e.TotalY);
                    break;
                case GestureStatus.Completed:
                case GestureStatus.Canceled:
                    OnPanUpdatedStateTypeCompleted();
                    break;
            }
        }

        /// <summary>
        /// Stops any coasting scroll and snapshots both translations that later running events are
        /// measured against.
        /// </summary>
        private void OnPanUpdatedStateTypeStarted()
        {
            this.AbortAnimation(ANIMATION_SCROLL_FRONT_CONTENT_WITH_INERTIA_NAME);
            _totalMinPanGesture = 0;
            _lastDeltaScrollY = 0;
            _startFrontViewTranslationY = FrontViewContainer.TranslationY;
            _startFrontContentTranslationY = FrontContentContainer.TranslationY;
        }

        /// <summary>
        /// Applies the not-yet-applied part of the pan to either the content scroll or the panel
        /// position.
        /// </summary>
        private void OnPanUpdatedStateTypeRunning(double scrollY)
        {
            // Total pan minus the movement already applied since the start gives the new
            // increment. Example: starts at 0, pan total 30 with the panel already moved 28 gives
            // 2. Movement lost to clamping stays in the total and is applied on a later event.
            var deltaScrollY = scrollY + _startFrontViewTranslationY - FrontViewContainer.TranslationY +
                               _startFrontContentTranslationY -
                               FrontContentContainer.TranslationY;
            _lastDeltaScrollY = deltaScrollY;
            // Until the threshold is passed nothing moves and the running total is recorded. The
            // first event past it then applies the whole distance at once, e.g. 28 units in one
            // step; the total is not updated afterwards, so the rest of the gesture stays
            // unlocked.
            if (System.Math.Abs(_totalMinPanGesture) > MIN_PAN_EPSILON)
            {
                // Content scrolls when it is already scrolled, or when the pan goes up while the
                // panel is exactly at Full; a downward pan first scrolls the content back to zero
                // and only then drags the panel.
                var canScrollFrontContent = _isFrontContentScrollable && (
                                                FrontContentContainer.TranslationY < 0 || 
                                                deltaScrollY < 0 && FrontViewContainer.TranslationY == _frontViewPositionByStates[DSBackdropState.Full]);
                if (canScrollFrontContent)
                {
                    ScrollFrontContent(deltaScrollY);
                }
                else
                {
                    DragFrontView(deltaScrollY);
                }
            }
            else
            {
                _totalMinPanGesture = _lastDeltaScrollY;
            }
        }

        /// <summary>
        /// Runs only for pans that passed the threshold: a panel left between Full and Minimized
        /// snaps to a state, otherwise a partly scrolled content coasts.
        /// </summary>
        private async void OnPanUpdatedStateTypeCompleted()
        {
            if (System.Math.Abs(_totalMinPanGesture) > MIN_PAN_EPSILON)
            {
                if (FrontViewContainer.TranslationY > _frontViewPositionByStates[DSBackdropState.Full] &&
                    FrontViewContainer.TranslationY < _frontViewPositionByStates[DSBackdropState.Minimized]) 
                {
                    var middlePosition = _frontViewPositionByStates[DSBackdropState.Middle];
                    // The snap direction follows the last delta. With Full 0, Middle 400,
                    // Minimized 756: Y 300 going up snaps to Full, going down to Middle; Y 500
                    // going up snaps to Middle, going down to Minimized.
                    var nextState = _lastDeltaScrollY <= 0
                        ? FrontViewContainer.TranslationY > middlePosition ? DSBackdropState.Middle : DSBackdropState.Full
                        : FrontViewContainer.TranslationY < middlePosition
                            ? DSBackdropState.Middle
                            : DSBackdropState.Minimized;
                    await ChangeBackDropStateWithAnimation(nextState);
                }
                else if (FrontContentContainer.TranslationY > _minFrontContentContainerTranslationY &&
                         FrontContentContainer.TranslationY < 0) 
                {
                    ScrollFrontContentWithInertia();
                }
            }
        }

        /// <summary>
        /// Adds the delta to the content offset and clamps it to the range from
        /// _minFrontContentContainerTranslationY to 0; also the per-frame callback of the inertia
        /// animation.
        /// </summary>
        private void ScrollFrontContent(double scrollY)
        {
            var translationY = FrontContentContainer.TranslationY + scrollY;
            if (double.IsNaN(translationY))
                   return;
            if (translationY < _minFrontContentContainerTranslationY)
            {
                FrontContentContainer.TranslationY = _minFrontContentContainerTranslationY;
            }
            else if (translationY > 0)
            {
                FrontContentContainer.TranslationY = 0;
            }
            else
            {
                FrontContentContainer.TranslationY = translationY;
            }
        }

        /// <summary>
        /// Adds the delta to the panel offset and clamps it between the Full and Minimized offsets.
        /// </summary>
        private void DragFrontView(double scrollY)
        {
            var translationY = FrontViewContainer.TranslationY + scrollY;
            if (double.IsNaN(translationY))
                return;
            if (translationY < _frontViewPositionByStates[DSBackdropState.Full])
            {
                FrontViewContainer.TranslationY = _frontViewPositionByStates[DSBackdropState.Full];
            }
            else if (translationY > _frontViewPositionByStates[DSBackdropState.Minimized])
            {
                FrontViewContainer.TranslationY = _frontViewPositionByStates[DSBackdropState.Minimized];
            }
            else
            {
                FrontViewContainer.TranslationY = translationY;
            }
        }

        private void ScrollFrontContentWithInertia()
        {
            // Duration grows with the last delta: 30 ms per unit, so a delta of -10 coasts for 300
            // ms.
            var duration = System.Convert.ToUInt32(30 * System.Math.Abs(_lastDeltaScrollY));
            // The animation value goes from the last delta down to 0 and each frame adds it to the
            // offset, so the content keeps moving by smaller and smaller steps until it stops or
            // hits a bound.
            new Animation(ScrollFrontContent, _lastDeltaScrollY, 0)
                .Commit(this, ANIMATION_SCROLL_FRONT_CONTENT_WITH_INERTIA_NAME, length: duration, easing: Easing.CubicOut);
        }

        /// <summary>
        /// Two-way: read to place the panel on relayout and written back whenever the panel settles
        /// on Full, Middle or Minimized.
        /// </summary>
        public DSBackdropState InitialState
        {
            get => (DSBackdropState)GetValue(InitialStateProperty);
            set => SetValue(InitialStateProperty, value);
        }

        public ICommand DragIconClickedCommand
        {
            get => (ICommand)GetValue(DragIconClickedCommandProperty);
            set => SetValue(DragIconClickedCommandProperty, value);
        }

        public View BackViewContent
        {
            get => (View)GetValue(BackViewContentProperty);
            set => SetValue(BackViewContentProperty, value);
        }

        public View FrontViewContent
        {
            get => (View)GetValue(FrontViewContentProperty);
            set => SetValue(FrontViewContentProperty, value);
        }

        public View HeaderViewContent
        {
            get => (View)GetValue(HeaderViewContentProperty);
            set => SetValue(HeaderViewContentProperty, value);
        }

        public Color FrontViewBackgroundColor
        {
            get => (Color)GetValue(FrontViewBackgroundColorProperty);
            set => SetValue(FrontViewBackgroundColorProperty, value);
        }

        public double FrontViewBorderRadius
        {
            get => (double)GetValue(FrontViewBorderRadiusProperty);
            set => SetValue(FrontViewBorderRadiusProperty, value);
        }

        public double FrontViewMaxWidth
        {
            get => (double)GetValue(FrontViewMaxWidthProperty);
            set => SetValue(FrontViewMaxWidthProperty, value);
        }

        public double FrontViewMinHeight
        {
            get => (double)GetValue(FrontViewMinHeightProperty);
            set => SetValue(FrontViewMinHeightProperty, value);
        }

        public int FrontViewMiddlePositionPercent
        {
            get => (int)GetValue(FrontViewMiddlePositionPercentProperty);
            set => SetValue(FrontViewMiddlePositionPercentProperty, value);
        }

        public bool ShowFrontViewWithAnimation
        {
            get => (bool)GetValue(ShowFrontViewWithAnimationProperty);
            set => SetValue(ShowFrontViewWithAnimationProperty, value);
        }

        public bool CanMinifyFrontView
        {
            get => (bool)GetValue(CanMinifyFrontViewProperty);
            set => SetValue(CanMinifyFrontViewProperty, value);
        }

        public bool IsFloatingHeaderView
        {
            get => (bool)GetValue(IsFloatingHeaderViewProperty);
            set => SetValue(IsFloatingHeaderViewProperty, value);
        }

        public bool IsFloatingFrontView
        {
            get => (bool)GetValue(IsFloatingFrontViewProperty);
            set => SetValue(IsFloatingFrontViewProperty, value);
        }
        
        public bool DisableScrollResetOnSizeChanged
        {
            get => (bool)GetValue(DisableScrollResetOnSizeChangedProperty);
            set => SetValue(DisableScrollResetOnSizeChangedProperty, value);
        }
    }
}
