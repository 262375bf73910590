/*
 * Shows a label collapsed to a few lines under a fade overlay, and grows it to its full measured
 * height with an animation when clicked. Changes to text, text style or the first layout all run
 * InitializeExpandLayout, which measures the label and decides whether collapsing is needed. A
 * click runs Expand, which animates ExpandableLayout's height and fades the overlay, then
 * FinishExpand sets the final state and raises Expanded. The _isExpanded flag and the running
 * named animation together stop a second expansion from starting.
 */
using System;
using System.Runtime.CompilerServices;
using System.Threading.Tasks;
using NormeZo.UIComponents.DesignSystem.Styles;
using NormeZo.UIComponents.Extensions;
using NormeZo.UIComponents.Views.ContentViews;
using NormeZo.Utils.Commands;
using Xamarin.Forms;

namespace NormeZo.UIComponents.Views.Labels
{
    /// <summary>
    /// A <see cref="UILabel"/> that can be collapsed by default and expanded on click
    /// </summary>
    public partial class ExpandableTextView : ClickableContentView
    {
        public static readonly BindableProperty TextProperty = BindableProperty.Create(
            nameof(Text),
            typeof(string),
            typeof(ExpandableTextView),
            null,
            propertyChanged: (bindable, oldValue, newValue) =>
            {
                ((ExpandableTextView)bindable).UpdateText((string)newValue);
            });

        public static readonly BindableProperty OverlayHeightRequestProperty = BindableProperty.Create(
            nameof(OverlayHeightRequest),
            typeof(double),
            typeof(ExpandableTextView),
            OVERLAY_HEIGHT,
            propertyChanged: (bindable, oldValue, newValue) =>
            {
                ((ExpandableTextView)bindable).FadeGradientView.HeightRequest = (double)newValue;
            });

        public static readonly BindableProperty TextStyleProperty = BindableProperty.Create(
            nameof(TextStyle),
            typeof(Style),
            typeof(ExpandableTextView),
            DSStyles.DS_BASELABEL_CALLOUT,
            propertyChanged: (bindable, oldValue, newValue) =>
            {
                ((ExpandableTextView)bindable).UpdateTextStyle((Style)newValue);
            });

        /// <summary>
        /// The number of lines that will be displayed even when the label is collapsed
        /// </summary>
        public static readonly BindableProperty AlwaysVisibleLinesCountProperty = BindableProperty.Create(
            nameof(AlwaysVisibleLinesCount),
            typeof(int),
            typeof(ExpandableTextView),
            3);

        /// <summary>
        /// Raised when the expandability of the label changes
        /// </summary>
        public event EventHandler<bool> IsExpandableChanged = (a, b) => { };

        /// <summary>
        /// Raised when the label has finished expanding
        /// </summary>
        public event EventHandler Expanded = (a, b) => { };

        /// <summary>
        /// The number of lines of the height of this label when collapsed, or null to use <see cref="AlwaysVisibleLinesCount"/>
        /// </summary>
        public static readonly BindableProperty VisibleLinesCountWhenCollapsedProperty = BindableProperty.Create(
            nameof(VisibleLinesCountWhenCollapsed),
            typeof(int?),
            typeof(ExpandableTextView));

        private const string EXPAND_ANIMATION_NAME = "Expand";
        private const uint EXPAND_COLLAPSE_ANIMATION_LENGTH = 250;
        private const double OVERLAY_OVERLAP = 24;
        private const double OVERLAY_HEIGHT = 24;
        private bool _isExpandable;
        private bool _isExpanded;

        /// <summary>
        /// Measuring needs a real Width, so the first layout pass runs the expand setup once.
        /// </summary>
        private bool _initOnFirstLayout = true;

        /// <summary>
        /// Creates a collapsed an expandable version of <see cref="UILabel"/>
        /// </summary>
        public ExpandableTextView() : this(false)
        {
        }
        
        /// <param name="isExpanded">Whether the label will start expanded or collapse</param>
        public ExpandableTextView(bool isExpanded)
        {
            InitializeComponent();

            _isExpanded = isExpanded;
            // OnPropertyChanged only reacts to later BackgroundColor changes, so the overlay
            // colors are set here once for the starting value.
            UpdateOverlayBackgroundColor(BackgroundColor);

            ClickedCommand = new ExclusiveCommand(async () =>
            {
                await Expand(true);
            });
        }

        protected override void LayoutChildren(double x, double y, double width, double height)
        {
            base.LayoutChildren(x, y, width, height);

            if (_initOnFirstLayout)
            {
                _initOnFirstLayout = false;
                // Running this after base.LayoutChildren means the label is measured against the
                // width that was just laid out.
                InitializeExpandLayout();
            }
        }

        public void UpdateText(string text)
        {
            MyLabel.Text = text;
            InitializeExpandLayout();
        }

        private void UpdateTextStyle(Style textStyle)
        {
            MyLabel.Style = textStyle;
            InitializeExpandLayout();
        }
        
        /// <summary>
        /// Studies the expandability of the Label under the current conditions (size, text, textStyle...).
        /// If the Label is expandable, changes the current height to the collapsed one.
        /// </summary>
        private void InitializeExpandLayout()
        {
            // Collapsing only pays off when the full text is taller than the visible lines plus
            // the overlay: with 3 lines of 20 and an overlay of 24 the threshold is 84, so text
            // measuring 100 is expandable and text measuring 80 is not.
            var expandedHeightRequest = ComputeExpandedLayoutHeightRequest();
            var collapsedHeightRequest = AlwaysVisibleLinesCount * MyLabel.LineHeight + OverlayHeightRequest;
            var isExpandable = expandedHeightRequest > collapsedHeightRequest;
            FadeOverlay.IsVisible = isExpandable;
            PressedContentOpacity = isExpandable ? 0.6 : 1;
            // Non-expandable text counts as already expanded, so clicks on it do nothing in
            // Expand.
            _isExpanded = !isExpandable;
            IsExpandable = isExpandable;

            if (isExpandable)
            {
                FadeGradientView.HeightRequest = OverlayHeightRequest;
                ExpandableLayout.HeightRequest = ComputeCollapsedLayoutHeightRequest();
            }
            else
            {
                ExpandableLayout.HeightRequest = expandedHeightRequest;
            }
        }

        private double ComputeCollapsedLayoutHeightRequest()
        {
            var lines = VisibleLinesCountWhenCollapsed != null ? VisibleLinesCountWhenCollapsed.GetValueOrDefault() : AlwaysVisibleLinesCount;
            // The overlay's laid-out height is added and OVERLAY_OVERLAP taken away so the fade
            // sits over the last visible lines: 3 lines of 20 with a 24-high overlay give 3*20 +
            // 24 - 24 = 60.
            return lines * MyLabel.LineHeight + FadeOverlay.Height - OVERLAY_OVERLAP;
        }

        private Task Expand(bool animated)
        {
            return Expand(ComputeAnimationLength(animated));
        }

        private Task Expand(uint animationLength)
        {
            // Returns a completed task when already expanded or mid-animation, so repeated clicks
            // cannot restart the animation.
            if (_isExpanded || ExpandableLayout.AnimationIsRunning(EXPAND_ANIMATION_NAME))
            {
                return Task.FromResult<object>(null);
            }

            // Set before the animation starts so calls made while it runs are ignored.
            _isExpanded = true;
            // Starts from the current rendered height, not the request, so the animation begins
            // where the view actually is.
            var startHeight = ExpandableLayout.Height;
            var heightRequest = ComputeExpandedLayoutHeightRequest();

            return ExpandableLayout.Animator().AnimateAsync(
                EXPAND_ANIMATION_NAME,
                p => { AnimateLayoutExpand(startHeight, heightRequest, p); },
                length: animationLength,
                easing: Easing.CubicOut,
                finished: (f, cancelled) => { FinishExpand(heightRequest); });
        }

        private void AnimateLayoutExpand(double startH, double endH, double animationProgress)
        {
            // Interpolates between the two heights with the eased progress: from 60 to 100 at
            // progress 0.5 the request is 80.
            ExpandableLayout.HeightRequest = endH * animationProgress + startH * (1 - animationProgress);
            // Squaring the progress keeps the fade mostly visible early on: at 0.5 the opacity is
            // 0.75 and the gradient height 24 * 0.75 = 18.
            FadeOverlay.Opacity = 1 - animationProgress * animationProgress;
            FadeGradientView.HeightRequest = OverlayHeightRequest * FadeOverlay.Opacity;
        }

        private void FinishExpand(double heightRequest)
        {
            ExpandableLayout.HeightRequest = heightRequest;
            FadeOverlay.IsVisible = false;
            // Once fully shown there is nothing left to click for, so the pressed dimming is
            // removed.
            PressedContentOpacity = 1;

            Expanded?.Invoke(this, EventArgs.Empty);
        }

        private uint ComputeAnimationLength(bool animated)
        {
            if (!animated)
            {
                // Not animating still goes through the animator with a 1 ms length, so
                // FinishExpand and the Expanded event still run.
                return 1;
            }

            return EXPAND_COLLAPSE_ANIMATION_LENGTH;
        }

        private double ComputeExpandedLayoutHeightRequest()
        {
            // Height is unbounded so the result is the full height of all the text at the current
            // width, margins included.
            return MyLabel.Measure(Width, double.PositiveInfinity, MeasureFlags.IncludeMargins).Request.Height;
        }

        protected override void OnPropertyChanged([CallerMemberName] string propertyName = null)
        {
            base.OnPropertyChanged(propertyName);

            if (propertyName == nameof(BackgroundColor))
            {
                UpdateOverlayBackgroundColor(BackgroundColor);
            }
        }

        private void UpdateOverlayBackgroundColor(Color backgroundColor)
        {
            if (backgroundColor == Color.Default)
            {
                // Color.Default has no usable color for a gradient, so white stands in as the
                // background.
                backgroundColor = Color.White;
            }

            // The gradient runs from a fully transparent copy of the background to the background
            // itself, so the text appears to fade out under the overlay.
            var startGradientColor = backgroundColor.MultiplyAlpha(0);
            FadeGradientView.BackgroundGradientStartColor = startGradientColor;
            FadeGradientView.BackgroundGradientEndColor = backgroundColor;
            ExpandButton.BackgroundColor = backgroundColor;
        }

        public string Text
        {
            get { return (string)GetValue(TextProperty); }
            set { SetValue(TextProperty, value); }
        }

        public Style TextStyle
        {
            get { return (Style)GetValue(TextStyleProperty); }
            set { SetValue(TextStyleProperty, value); }
        }

        public double OverlayHeightRequest
        {
            get { return (double)GetValue(OverlayHeightRequestProperty); }
            set { SetValue(OverlayHeightRequestProperty, value); }
        }

        /// <summary>
        /// True if this label's text needs to be expanded to be shown.
        /// </summary>
        public bool IsExpandable
        {
            get { return _isExpandable; }
            private set
            {
                // Raises IsExpandableChanged only on a real change, since InitializeExpandLayout
                // sets this on every text or style update.
                if (_isExpandable == value)
                {
                    return;
                }

                _isExpandable = value;

                IsExpandableChanged?.Invoke(this, _isExpandable);
            }
        }

        public int AlwaysVisibleLinesCount
        {
            get { return (int)GetValue(AlwaysVisibleLinesCountProperty); }
            set { SetValue(AlwaysVisibleLinesCountProperty, value); }
        }

        public int? VisibleLinesCountWhenCollapsed
        {
            get { return (int?)GetValue(VisibleLinesCountWhenCollapsedProperty); }
            set { SetValue(VisibleLinesCountWhenCollapsedProperty, value); }
        }
    }
}
