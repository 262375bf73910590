/*
 * Implements a collapsible panel: tapping the title row toggles a content area between expanded
 * and collapsed, animating its height, opacity and a title icon's rotation. Expand and Collapse
 * share the state field and run named animations on the content view. Starting one aborts the
 * other. A request for the current state, or for an animation that is already running, returns a
 * completed task. Each animation ends in FinishExpand or FinishCollapse, which set the final
 * state, clear the fixed height and raise the matching event. The constructor sets the initial
 * state through those same finish methods.
 */
using System;
using System.Threading.Tasks;
using NormeZo.UIComponents.Extensions;
using NormeZo.UIComponents.Utils.Accessibility;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace NormeZo.UIComponents.Views.ContentViews.Internals
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class InternalExpandableContentView : UIContentView
    {
        /// <summary>
        /// Half a turn when expanded; ApplyAnimationProgress scales it by progress, so progress 0.5
        /// gives -90.
        /// </summary>
        private const double EXPANDED_TITLE_ICON_ROTATION = -180;
        private const double COLLAPSED_TITLE_ICON_ROTATION = 0;

        private const string EXPAND_ANIMATION_NAME = "Expand";
        private const string COLLAPSE_ANIMATION_NAME = "Collapse";
        /// <summary>
        /// Milliseconds, used only when an animation is requested.
        /// </summary>
        private const uint EXPAND_COLLAPSE_ANIMATION_LENGTH = 300;
        private static readonly Easing EXPAND_COLLAPSE_ANIMATION_EASING = Easing.CubicOut;

        /// <summary>
        /// Only FinishExpand and FinishCollapse assign this, so during an animation it still holds
        /// the previous state, and a tap mid-animation toggles from that state.
        /// </summary>
        private ExpandableContentViewState _currentState;

        /*
         * PUBLIC
         */
        public event EventHandler Expanded;
        public event EventHandler Collapsed;

        protected InternalExpandableContentView(ExpandableContentViewState initialState)
        {
            InitializeComponent();
            InitializeVisibility(initialState);
            // Each tap toggles with animation; the lambda awaits the toggle so the command
            // completes when the animation does.
            TitleView.ClickedCommand = new Command(async () =>
                                                   {
                                                       await ToggleVisibility(true);
                                                   });
        }

        public View ExpandedContent
        {
            get => ExpandedContentView.Content;
            set => ExpandedContentView.Content = value;
        }

        protected void SetTitle(string title)
        {
            TitleLabel.Text = title;
        }

        protected void SetTitleStyle(Style style)
        {
            TitleLabel.Style = style;
        }

        protected void SetTitleColor(Color color)
        {
            TitleLabel.TextColor = color;
        }

        protected void SetTitlePadding(Thickness padding)
        {
            TitleView.Padding = padding;
        }

        protected void SetContentPadding(Thickness padding)
        {
            ExpandedContentView.Padding = padding;
        }

        /// <summary>
        /// With animated false the length becomes 1 ms, so the same animation path still runs and
        /// its completion still applies the final state and raises the event.
        /// </summary>
        protected Task Expand(bool animated)
        {
            return Expand(ComputeAnimationLength(animated));
        }

        protected Task Collapse(bool animated)
        {
            return Collapse(ComputeAnimationLength(animated));
        }

        private Task Expand(uint animationLength)
        {
            // Skip if already expanded or an expand is in progress, so repeated taps don't restart
            // it.
            if (_currentState == ExpandableContentViewState.Expanded ||
                ExpandedContentView.AnimationIsRunning(EXPAND_ANIMATION_NAME))
            {
                return Task.FromResult((object)null);
            }

            if (ExpandedContentView.AnimationIsRunning(COLLAPSE_ANIMATION_NAME))
            {
                // Stop a running collapse so two animations don't fight over the height.
                ExpandedContentView.AbortAnimation(COLLAPSE_ANIMATION_NAME);
            }

            // Measured before HeightRequest is forced to 0 below, since that request would
            // otherwise affect the measurement.
            var expandedHeightRequest = ComputeExpandableLayoutHeightRequest();

            // Start from zero height and make the view visible so it can grow into view.
            ExpandedContentView.HeightRequest = 0;
            ExpandedContentView.IsVisible = true;
            // Ticks every 16 ms; the completion callback ignores its cancelled flag and finishes
            // the expand either way.
            return ExpandedContentView.Animator()
                                      .AnimateAsync(EXPAND_ANIMATION_NAME,
                                                    animationProgress =>
                                                    {
                                                        ApplyAnimationProgress(expandedHeightRequest, animationProgress);
                                                    },
                                                    16,
                                                    animationLength,
                                                    EXPAND_COLLAPSE_ANIMATION_EASING,
                                                    (f, cancelled) =>
                                                    {
                                                        FinishExpand();
                                                    });
        }

        private Task Collapse(uint animationLength)
        {
            if (_currentState == ExpandableContentViewState.Collapsed ||
                ExpandedContentView.AnimationIsRunning(COLLAPSE_ANIMATION_NAME))
            {
                return Task.FromResult((object)null);
            }

            if (ExpandedContentView.AnimationIsRunning(EXPAND_ANIMATION_NAME))
            {
                ExpandedContentView.AbortAnimation(EXPAND_ANIMATION_NAME);
            }

            // The full natural height is measured so the collapse shrinks from it to zero.
            var collapsedHeightRequest = ComputeExpandableLayoutHeightRequest();

            return ExpandedContentView.Animator()
                                      .AnimateAsync(COLLAPSE_ANIMATION_NAME,
                                                    animationProgress =>
                                                    {
                                                        // Progress is reversed: at 0.25 the height is 75% of
                                                        // full, opacity 0.75 and rotation -135.
                                                        ApplyAnimationProgress(collapsedHeightRequest, 1 - animationProgress);
                                                    },
                                                    16,
                                                    animationLength,
                                                    EXPAND_COLLAPSE_ANIMATION_EASING,
                                                    (f, cancelled) =>
                                                    {
                                                        FinishCollapse();
                                                    });
        }

        /// <summary>
        /// No animation here; the finish methods apply the end state directly, including its event
        /// and, for expanded, accessibility focus.
        /// </summary>
        private void InitializeVisibility(ExpandableContentViewState state)
        {
            if (state == ExpandableContentViewState.Expanded)
            {
                FinishExpand();
                return;
            }

            FinishCollapse();
        }

        private Task ToggleVisibility(bool animated)
        {
            if (_currentState == ExpandableContentViewState.Expanded)
            {
                return Collapse(animated);
            }

            return Expand(animated);
        }

        private void ApplyAnimationProgress(double heightRequest, double animationProgress)
        {
            // For a full height of 200 at progress 0.5, the request is 100 and opacity 0.5.
            ExpandedContentView.HeightRequest = heightRequest * animationProgress;
            ExpandedContentView.Opacity = animationProgress;
            TitleIcon.Rotation = EXPANDED_TITLE_ICON_ROTATION * animationProgress;
        }

        private void FinishExpand()
        {
            _currentState = ExpandableContentViewState.Expanded;
            ExpandedContentView.IsVisible = true;
            // -1 removes the fixed request so the content sizes itself again after the animation.
            ExpandedContentView.HeightRequest = -1;
            TitleIcon.Rotation = EXPANDED_TITLE_ICON_ROTATION;
            Expanded?.Invoke(this, EventArgs.Empty);

            // Moves accessibility focus to the newly shown content.
            AccessibilityUtils.FocusOnElement(ExpandedContent);
        }

        private void FinishCollapse()
        {
            _currentState = ExpandableContentViewState.Collapsed;
            ExpandedContentView.IsVisible = false;
            ExpandedContentView.HeightRequest = -1;
            TitleIcon.Rotation = COLLAPSED_TITLE_ICON_ROTATION;
            Collapsed?.Invoke(this, EventArgs.Empty);
        }

        private uint ComputeAnimationLength(bool animated)
        {
            if (!animated)
            {
                // 1 ms rather than 0, keeping the near-instant change on the animator path.
                return 1;
            }

            return EXPAND_COLLAPSE_ANIMATION_LENGTH;
        }

        private double ComputeExpandableLayoutHeightRequest()
        {
            // Measures at the current width with unbounded height, margins included, to get the
            // content's natural height.
            var expandedSizeRequest = ExpandedContentView.Measure(Width, 
                                                                  double.PositiveInfinity, 
                                                                  MeasureFlags.IncludeMargins);

            return expandedSizeRequest.Request.Height;
        }
    }
}
