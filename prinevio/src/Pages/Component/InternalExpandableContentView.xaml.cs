/*
 * Shows a title bar that, when tapped, expands or collapses a content area: the area grows in
 * height, fades in, and the title icon turns between 180 and 0 degrees. Expand and Collapse share
 * the _isExpanded flag and use named animations on ExpandableLayout. A call made during the
 * opposite animation aborts that animation and reverses direction. Each transition ends in
 * FinishExpand or FinishCollapse, which clear the fixed height, set the final visibility and raise
 * Expanded or Collapsed.
 */
using System;
using System.Threading.Tasks;
using prinevio.Sources.Pages.Constants;
using NormeZo.UIComponents.Extensions;
using NormeZo.Utils.Commands;
using SeldeTo.Analytics;
using Xamarin.Forms;
using NormeZo.Commons.Behaviors;
using prinevio.Sources.Utils.Accessibility;
using Xamarin.Forms.Xaml;

namespace prinevio.Sources.Pages.Component
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
	public partial class InternalExpandableContentView
	{
        /// <summary>
        /// Raised from FinishExpand at the end of an expansion; handlers attached after
        /// construction miss the one raised by InitializeVisibility.
        /// </summary>
        internal event EventHandler Expanded;
        internal event EventHandler Collapsed;

        /// <summary>
        /// Expand and Collapse use these names to check whether the other direction is running on
        /// ExpandableLayout and to abort it.
        /// </summary>
        private const string EXPAND_ANIMATION_NAME = "Expand";
        private const string COLLAPSE_ANIMATION_NAME = "Collapse";
        private const uint EXPAND_COLLAPSE_ANIMATION_LENGTH = 300;
        private static readonly Easing EXPAND_COLLAPSE_ANIMATION_EASING = Easing.CubicOut;

        private const double EXPANDED_TITLE_ICON_ROTATION = 0;
        /// <summary>
        /// Icon angle when collapsed; ExpandCollapseForFactor sets 180 * (1 - progress), so the
        /// icon reaches 0 when fully expanded.
        /// </summary>
        private const double COLLAPSED_TITLE_ICON_ROTATION = 180;

        /// <summary>
        /// Set at the start of each transition, not at its end, so a tap during an animation heads
        /// toward the opposite state.
        /// </summary>
        private bool _isExpanded;

        internal InternalExpandableContentView(bool isExpanded)
        {
            // The initial state is applied without a toggle before the click command exists, and
            // no handler can be attached yet, so the event it raises reaches nobody.
            InitializeComponent();
            InitializeVisibility(isExpanded);

            TitleView.ClickedCommand = new NormeZo.Utils.Commands.Command(async () => await ToggleVisibility(true));
        }

        internal View ExpandedContent
        {
            get { return ExpandedContentView.Content; }
            set { ExpandedContentView.Content = value; }
        }

        internal void SetDisplayTitleView(bool isTitleViewShown)
        {
            TitleView.IsVisible = isTitleViewShown;
        }

        internal void SetTitle(string title)
        {
            // A null or empty title is ignored, so an earlier title and its visible label stay as
            // they were.
            if (!string.IsNullOrEmpty(title))
            {
                TitleLabel.Text = title;
                TitleLabel.IsVisible = true;
                SetAccessibilityName();
            }
        }

        internal void SetSubTitle(string subTitle)
        {
            if (!string.IsNullOrEmpty(subTitle))
            {
                SubTitleLabel.Text = subTitle;
                SubTitleLabel.IsVisible = true;
                SetAccessibilityName();
            }
        }

        internal void SetContentPadding(Thickness padding)
        {
            ExpandedContentView.Padding = padding;
        }

        internal void SetAccessibilityName()
        {
            var accessibilityName = string.Empty;
            // Title and subtitle are concatenated with no separator added here; an empty part
            // contributes nothing.
            accessibilityName += string.IsNullOrEmpty(TitleLabel.Text) ? string.Empty : TitleLabel.Text.FormatAccessible();
            accessibilityName += string.IsNullOrEmpty(SubTitleLabel.Text) ? string.Empty : SubTitleLabel.Text.FormatAccessible();
            TitleView.AccessibilityName = accessibilityName;
        }

        internal Task Expand(bool animated)
        {
            return Expand(ComputeAnimationLength(animated));
        }

        private Task Expand(uint animationLength)
        {
            // If already expanded or if expanding, let's keep it that way.
            if (_isExpanded || ExpandableLayout.AnimationIsRunning(EXPAND_ANIMATION_NAME)) return Task.FromResult<object>(null);

            // Aborting a running collapse lets the expansion start at once; _isExpanded is already
            // false because Collapse set it.
            if (ExpandableLayout.AnimationIsRunning(COLLAPSE_ANIMATION_NAME))
            {
                ExpandableLayout.AbortAnimation(COLLAPSE_ANIMATION_NAME);
            }

            _isExpanded = true;

            // The natural height is measured before HeightRequest is forced to 0; with 200,
            // progress 0.5 gives height 100, opacity 0.5 and the icon at 90 degrees.
            var heightRequest = ComputeExpandableLayoutHeightRequest();

            ExpandableLayout.HeightRequest = 0;
            ExpandableLayout.IsVisible = true;

            // FinishExpand runs from the finished callback whatever the cancelled flag says.
            return ExpandableLayout.Animator().AnimateAsync(
                name: EXPAND_ANIMATION_NAME,
                callback: animationProgress => ExpandCollapseForFactor(heightRequest, animationProgress),
                length: animationLength,
                easing: EXPAND_COLLAPSE_ANIMATION_EASING,
                finished: (f, cancelled) => FinishExpand());
        }

        internal Task Collapse(bool animated)
        {
            return Collapse(ComputeAnimationLength(animated));
        }

        private Task Collapse(uint animationLength)
        {
            // If already collapsed or if collapsing, let's keep it that way.
            if (!_isExpanded || ExpandableLayout.AnimationIsRunning(COLLAPSE_ANIMATION_NAME)) return Task.FromResult<object>(null);

            if (ExpandableLayout.AnimationIsRunning(EXPAND_ANIMATION_NAME))
            {
                ExpandableLayout.AbortAnimation(EXPAND_ANIMATION_NAME);
            }

            _isExpanded = false;

            // Collapse measures the current natural height and animates with 1 - progress, so with
            // 200 and progress 0.25 the height request is 150.
            var heightRequest = ComputeExpandableLayoutHeightRequest();

            return ExpandableLayout.Animator().AnimateAsync(
                name: COLLAPSE_ANIMATION_NAME,
                callback: animationProgress => ExpandCollapseForFactor(heightRequest, 1 - animationProgress),
                length: animationLength,
                easing: EXPAND_COLLAPSE_ANIMATION_EASING,
                finished: (f, cancelled) => FinishCollapse());
        }

        private void InitializeVisibility(bool isExpanded)
        {
            _isExpanded = isExpanded;
            if (isExpanded) FinishExpand();
            else FinishCollapse();
        }

        /// <summary>
        /// Used by the title tap; picks the direction from _isExpanded, which flips as soon as a
        /// transition starts.
        /// </summary>
        private Task ToggleVisibility(bool animated)
        {
            return !_isExpanded ? Expand(animated) : Collapse(animated);
        }

        private void ExpandCollapseForFactor(double heightRequest, double animationProgress)
        {
            ExpandableLayout.HeightRequest = heightRequest * animationProgress;
            ExpandableLayout.Opacity = animationProgress;
            TitleIcon.Rotation = COLLAPSED_TITLE_ICON_ROTATION * (1 - animationProgress);
        }

        /// <summary>
        /// Final expanded state: content visible, its height left to the content, and the icon at 0
        /// degrees.
        /// </summary>
        private void FinishExpand()
        {
            ExpandableLayout.IsVisible = true;
            ExpandableLayout.HeightRequest = -1; // -1 for resetting HeightRequest
            TitleIcon.Rotation = EXPANDED_TITLE_ICON_ROTATION;
            Expanded?.Invoke(this, EventArgs.Empty);
        }

        private void FinishCollapse()
        {
            ExpandableLayout.HeightRequest = -1; // -1 for resetting HeightRequest
            // Height is reset before hiding so the next Expand measures the content instead of the
            // near-zero height left by the animation.
            ExpandableLayout.IsVisible = false;
            TitleIcon.Rotation = COLLAPSED_TITLE_ICON_ROTATION;
            Collapsed?.Invoke(this, EventArgs.Empty);
        }

        private uint ComputeAnimationLength(bool animated)
        {
            // Unanimated calls still go through the animator with a length of 1 ms, so the same
            // finish callbacks and events run.
            return !animated ? 1 : EXPAND_COLLAPSE_ANIMATION_LENGTH;
        }

        private double ComputeExpandableLayoutHeightRequest()
        {
            // Measured at the view's current Width with unbounded height and margins included,
            // giving the full height the content asks for.
            return ExpandableLayout.Measure(Width, Double.PositiveInfinity, MeasureFlags.IncludeMargins).Request.Height;
        }
    }
}
