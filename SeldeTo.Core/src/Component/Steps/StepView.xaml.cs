/*
 * Draws one pill-shaped segment of a step bar: a background view with a filled view over it, whose
 * width is a proportion of the whole. Fill and Empty change that proportion either at once or
 * through a named animation on this view, and each aborts the other's animation before starting
 * its own. Bindable properties push the corner radius and the colours to the two child views. The
 * step type picks which corners are rounded, so that segments placed in a row read as one pill.
 */
using System;
using System.Threading.Tasks;
using Xamarin.Forms;
using NormeZo.UIComponents.Extensions;
using NormeZo.UIComponents.Views.ContentViews;

namespace SeldeTo.Core.Component.Steps
{
    /// <summary>
    /// Découpe un step en forme de pilule
    /// </summary>
    public partial class StepView : AbsoluteLayout
    {
        public StepView()
        {
            // Must run before the update calls below, which set properties on BackgroundView and
            // FilledView.
            InitializeComponent();

            // Property-changed callbacks do not fire for default values, so the default radius and
            // type are pushed to the child views here.
            UpdateBorderRadius(this.BorderRadius);
            UpdateType(this.Type);
        }

        public static readonly BindableProperty BorderRadiusProperty =
            BindableProperty.Create("BorderRadius", typeof(double), typeof(StepView), 0.0, propertyChanged: (bindable, oldValue, newValue) =>
            {
                var view = (StepView)bindable;
                view.UpdateBorderRadius((double)newValue);
            }, defaultBindingMode: BindingMode.OneWay);

        public double BorderRadius
        {
            get => (double)GetValue(BorderRadiusProperty);
            set => SetValue(BorderRadiusProperty, value);
        }

        public static readonly BindableProperty ColorProperty =
            BindableProperty.Create("Color", typeof(Color), typeof(StepView), default(Color), propertyChanged: (bindable, oldValue, newValue) =>
            {
                var view = (StepView)bindable;
                view.BackgroundView.BackgroundColor = (Color)newValue;
            }, defaultBindingMode: BindingMode.OneWay);

        public Color Color
        {
            get => (Color)GetValue(ColorProperty);
            set => SetValue(ColorProperty, value);
        }

        public static readonly BindableProperty FilledColorProperty =
            BindableProperty.Create("FilledColor", typeof(Color), typeof(StepView), default(Color), propertyChanged: (bindable, oldValue, newValue) =>
            {
                var view = (StepView)bindable;
                view.FilledView.BackgroundColor = (Color)newValue;
            }, defaultBindingMode: BindingMode.OneWay);

        public Color FilledColor
        {
            get => (Color)GetValue(FilledColorProperty);
            set => SetValue(FilledColorProperty, value);
        }

        public static readonly BindableProperty TypeProperty =
            BindableProperty.Create("Type", typeof(StepType), typeof(StepView), StepType.Default, propertyChanged: (bindable, oldValue, newValue) =>
            {
                var view = (StepView)bindable;
                view.UpdateType((StepType)newValue);
            }, defaultBindingMode: BindingMode.OneWay);

        public StepType Type
        {
            get => (StepType)GetValue(TypeProperty);
            set => SetValue(TypeProperty, value);
        }

        /// <summary>
        /// Animations are registered on this view by name, so AnimationIsRunning and AbortAnimation
        /// with the same names find them.
        /// </summary>
        private VisualElement AnimationOwner => this;

        private void UpdateFilledViewWidthAnimated(double animationProgress)
        {
            // Proportional bounds: a progress of 0.3 covers the left 30% of the width at full
            // height.
            AbsoluteLayout.SetLayoutBounds(FilledView, new Rectangle(0, 0, animationProgress, 1));
            AbsoluteLayout.SetLayoutFlags(FilledView, AbsoluteLayoutFlags.All);
        }

        private const string FILL_ANIMATION_NAME = "Fill";
        private const string EMPTY_ANIMATION_NAME = "Empty";


        public Task Fill(uint animationLength, Easing animationEasing, bool animated = true, double percent = 100)
        {
            // Converts percent to a proportional width: 50 becomes 0.5, so on a 200-wide view the
            // target filled width is 100.
            double percentage = percent / 100;

            // Si la barre est déjà à la bonne position ou en cours d'animation on ne fait rien
            if ((Width >= 0
                && Math.Abs(FilledView.Width - (Width * percentage)) < 1)
                || AnimationOwner.AnimationIsRunning(FILL_ANIMATION_NAME))
            {
                // Returns when the rendered fill is within one unit of the target, or when a fill
                // is running, even one toward another percent. Width is -1 before layout, which
                // skips the position test.
                return Task.FromResult(0);
            }

            // Animation => Update progressivement
            if (animated)
            {
                if (AnimationOwner.AnimationIsRunning(EMPTY_ANIMATION_NAME))
                {
                    // Stopping an empty animation lets the fill continue from wherever the bar
                    // currently is.
                    AnimationOwner.AbortAnimation(EMPTY_ANIMATION_NAME);
                }

                // Starts from the current proportional width rather than the rendered width, so an
                // interrupted animation continues without a jump.
                double initial = AbsoluteLayout.GetLayoutBounds(FilledView).Width;
                // The completion callback sets the target width whatever its cancelled flag says.
                return AnimationOwner.Animator().AnimateAsync(FILL_ANIMATION_NAME, UpdateFilledViewWidthAnimated,
                                                              initial, percentage, 16, animationLength, animationEasing,
                                                              (f, cancelled)
                                                              => UpdateFilledViewWidthAnimated(percentage));
            }

            // Pas d'animation => Update directement
            else
            {
                // A completed task is returned, so callers can await either path the same way.
                UpdateFilledViewWidthAnimated(percentage);
                return Task.FromResult(0);
            }
        }

        public Task Empty(uint animationLength, Easing animationEasing, bool animated = true)
        {
            // Si la barre est déjà vide ou en cours de l'être, on ne fait rien
            if (FilledView.Width <= 0
                || AnimationOwner.AnimationIsRunning(EMPTY_ANIMATION_NAME))
            {
                // An empty bar, or one already emptying, returns at once; a width of -1 before
                // layout also counts as empty.
                return Task.FromResult(0);
            }

            // Animation => Update progressivement
            if (animated)
            {
                if (AnimationOwner.AnimationIsRunning(FILL_ANIMATION_NAME))
                {
                    // Mirrors Fill: a running fill is stopped so that the empty animation starts
                    // from the current width.
                    AnimationOwner.AbortAnimation(FILL_ANIMATION_NAME);
                }
                double initial = AbsoluteLayout.GetLayoutBounds(FilledView).Width;
                return AnimationOwner.Animator().AnimateAsync(EMPTY_ANIMATION_NAME, UpdateFilledViewWidthAnimated,
                                                              initial, 0, 16, animationLength, animationEasing,
                                                              (f, cancelled) => UpdateFilledViewWidthAnimated(0));
            }

            // Pas d'animation => Update directement
            else
            {
                UpdateFilledViewWidthAnimated(0);
                return Task.FromResult(0);
            }
        }

        private void UpdateBorderRadius(double borderRadius)
        {
            BackgroundView.BorderRadius = borderRadius;
            // The same radius on both views keeps the fill inside the background's rounded
            // outline.
            FilledView.BorderRadius = borderRadius;
        }

        private void UpdateType(StepType type)
        {
            CornerRadiusPosition borderRadiusInformationPosition;

            // Example: a three-step bar uses First, Default and Last, which rounds the outer ends
            // and keeps the inner joins square.
            switch (type)
            {
                case StepType.Single:
                    borderRadiusInformationPosition = CornerRadiusPosition.TopLeft | CornerRadiusPosition.TopRight
                                                      | CornerRadiusPosition.BottomRight | CornerRadiusPosition.BottomLeft;
                    break;

                case StepType.First:
                    borderRadiusInformationPosition = CornerRadiusPosition.TopLeft | CornerRadiusPosition.BottomLeft;
                    break;

                case StepType.Last:
                    borderRadiusInformationPosition = CornerRadiusPosition.TopRight | CornerRadiusPosition.BottomRight;
                    break;

                default:
                    // Any other value, Default included, rounds no corners.
                    borderRadiusInformationPosition = CornerRadiusPosition.None;
                    break;
            }

            BackgroundView.BorderRadiusPosition = borderRadiusInformationPosition;
            FilledView.BorderRadiusPosition = borderRadiusInformationPosition;
        }
    }
}
