namespace SeldeTo.Core.Component
{
    using NodaTime;
    using System;
    using System.Collections.Generic;
    using Xamarin.Forms;

    /// <summary>
    /// Représente un layout affichant des sous containers qui se comporte
    /// comme un StackLayout à ceci près qu'il permet de cacher ou d'afficher
    /// les sous containers
    /// </summary>
    public class ExpandableView : StackLayout
    {

        #region Constants

        /// <summary>
        /// Le nom associé à l'animation d'apparition et de disparition du layout
        /// </summary>
        private const string EXPANDABLE_VIEW_ANIMATION_NAME = "ExpandableViewExpandAnimation";

        #endregion

        #region BindableProperty

        /// <summary>
        /// Element indiquant si l'élement permettant d'ouvrir/fermer le containeur
        /// doit être affiché lorsque le container est visible
        /// </summary>
        public static BindableProperty IsExpandActionViewVisibleOnExpandProperty =
            BindableProperty.Create("IsExpandActionViewVisibleOnExpand", typeof(bool), typeof(ExpandableView), true);

        /// <summary>
        /// Element indiquant la durée de l'animation de l'expand/collapse
        /// </summary>
        public static BindableProperty AnimationDurationProperty =
            BindableProperty.Create("AnimationDuration", typeof(int), typeof(ExpandableView), 300);

        #endregion

        #region Setter/Getter

        /// <summary>
        /// Durée de l'animation d'expand ou de collapse (en millisecondes)
        /// </summary>
        public int AnimationDuration
        {
            // Milliseconds, default 300.
            get
            {
                return (int)GetValue(AnimationDurationProperty);
            }
            set
            {
                SetValue(AnimationDurationProperty, value);
            }
        }

        /// <summary>
        /// Getter et Setter sur la bindable property
        /// </summary>
        public bool IsExpandActionViewVisibleOnExpand
        {
            get
            {
                return (bool)GetValue(IsExpandActionViewVisibleOnExpandProperty);
            }
            set
            {
                SetValue(IsExpandActionViewVisibleOnExpandProperty, value);
            }
        }

        /// <summary>
        /// Indique si l'expandableView est "déplié"/"déployé".
        /// </summary>
        public bool IsExpanded
        {
            // Starts false whatever the children currently show.
            get;
            private set;
        }

        /// <summary>
        /// Représente la vue d'expanding.
        /// </summary>
        public View ExpandActionView
        {
            // Compared by reference with each child. If it is null or not a child, every child is
            // treated as content.
            get;
            set;
        }

        #endregion

        #region Public Methods

        /// <summary>
        /// Affiche les vues contenues dans le layout.
        /// </summary>
        public void Expand()
        {
            // Switches state without animation. It is also the last step of AnimatedExpand.
            foreach (View child in this.Children)
            {
                if (child != ExpandActionView)
                {
                    // On affiche l'ensemble des vues sauf l'action view
                    Show(child);
                }
                else if (IsExpandActionViewVisibleOnExpand)
                {
                    // Cas ou l'on veut quand même afficher l'ExpandActionView lorsque
                    // le composant est disponible
                    Show(child);
                }
                else
                {
                    Hide(child);
                }
            }

            // IsExpanded stays false for the whole animated expand and changes only here or in
            // Collapse.
            IsExpanded = true;
        }

        /// <summary>
        /// Masque les vues contenues dans le layout, sauf l'action view.
        /// </summary>
        public void Collapse()
        {
            foreach (View child in this.Children)
            {
                if (child != ExpandActionView)
                {
                    // On masque l'ensemble des vues sauf l'action view
                    Hide(child);
                }
                else
                {
                    Show(child);
                }
            }

            IsExpanded = false;
        }

        /// <summary>
        /// Effectue une animation d'expand avec l'animation passé en paramètre
        /// </summary>
        public void AnimatedExpand(PeAnimation animating = null, Action animationFinished = null)
        {
            // Nothing happens if already expanded or if an expand or collapse is still running,
            // and animationFinished is not called then. Both animations share one name, so this
            // check stops them from overlapping.
            if (IsExpanded || this.AnimationIsRunning(EXPANDABLE_VIEW_ANIMATION_NAME))
            {
                return;
            }

            // Every frame runs these steps in the order they were added. The caller's step is
            // added last.
            var animations = new List<PeAnimation>();

            IList<View> animatedViews = new List<View>();

            foreach (View child in this.Children)
            {
                if (child != ExpandActionView)
                {
                    double targetHeight = GetViewElementHeightRequest(child);

                    animatedViews.Add(child);

                    // Each closure captures its own child because the foreach variable is scoped
                    // to each iteration.
                    animations.Add((rate) =>
                    {
                        AnimateShow(child, targetHeight, rate);
                    });
                }
                else if (!IsExpandActionViewVisibleOnExpand)
                {
                    // The action view shrinks from its current height only when it must stay
                    // hidden once expanded.
                    double initialHeight = GetViewElementHeightRequest(child);

                    animations.Add((rate) =>
                    {
                        AnimateHide(child, initialHeight, rate);
                    });
                }
            }

            foreach (View child in animatedViews)
            {
                // Views start at zero height and become visible so they grow from nothing while
                // the animation lays them out.
                child.HeightRequest = 0;
                child.IsVisible = true;
            }

            if (animating != null)
            {
                animations.Add(animating);
            }

            // 16 ms between frames and CubicOut easing, so the steps receive an eased rate from 0
            // to 1.
            this.Animate(EXPANDABLE_VIEW_ANIMATION_NAME, (completionRate) =>
            {
                foreach (PeAnimation animation in animations)
                {
                    animation(completionRate);
                }
            },
            16,
            (uint)(AnimationDuration),
            Easing.CubicOut,
            (f, cancelled) =>
            {
                // A la fin de l'animation on finalise l'affichage de la vue
                Expand();

                // Expand() above runs even when the animation is cancelled, so the final state is
                // always applied before the callback.
                if (animationFinished != null)
                {
                    animationFinished();
                }
            });
        }

        /// <summary>
        /// Effectue une animation de collapse avec l'animation passée en paramètre.
        /// </summary>
        /// <param name="animating">Animation.</param>
        public void AnimatedCollapse(PeAnimation animating = null, Action animationFinished = null)
        {
            // Same guard as AnimatedExpand, mirrored on IsExpanded.
            if (!IsExpanded || this.AnimationIsRunning(EXPANDABLE_VIEW_ANIMATION_NAME))
            {
                return;
            }

            var animations = new List<PeAnimation>();

            IList<View> animatedViews = new List<View>();

            foreach (View child in this.Children)
            {
                // The action view is never animated here. If it was hidden, Collapse() at the end
                // makes it appear at once.
                if (child != ExpandActionView)
                {
                    double initialHeight = GetViewElementHeightRequest(child);

                    animatedViews.Add(child);

                    animations.Add((rate) =>
                    {
                        AnimateHide(child, initialHeight, rate);
                    });
                }
            }

            if (animating != null)
            {
                animations.Add(animating);
            }

            this.Animate(EXPANDABLE_VIEW_ANIMATION_NAME, (completionRate) =>
            {
                foreach (PeAnimation animation in animations)
                {
                    animation(completionRate);
                }
            },
            16,
            (uint)(AnimationDuration),
            Easing.CubicOut,
            (f, cancelled) =>
            {
                // A la fin de l'animation on masque la vue
                Collapse();

                if (animationFinished != null)
                {
                    animationFinished();
                }
            });
        }

        #endregion

        #region Private Methods

        /// <summary>
        /// Rend visible l'élément passé en paramètre
        /// </summary>
        /// <param name="view">El.</param>
        private static void Show(VisualElement view)
        {
            view.IsVisible = true;
            view.Opacity = 1d;
            // -1 restores automatic sizing after the animation set explicit heights.
            view.HeightRequest = -1;
        }

        /// <summary>
        /// Rend invisible l'élément passé en paramètre
        /// </summary>
        /// <param name="view">View.</param>
        private static void Hide(VisualElement view)
        {
            view.IsVisible = false;
            view.Opacity = 0d;
            // Reset to -1 so a later measure gives the natural height rather than the last
            // animated one.
            view.HeightRequest = -1;
        }

        private void AnimateShow(View view, double targetHeight, double animationFactor)
        {
            // With targetHeight 120 and rate 0.5, the height is 60 and the opacity 0.5.
            view.HeightRequest = targetHeight * animationFactor;
            view.Opacity = animationFactor;
        }

        private void AnimateHide(View view, double initialHeight, double animationFactor)
        {
            // With initialHeight 120 and rate 0.25, the height is 90 and the opacity 0.75.
            view.HeightRequest = initialHeight * (1 - animationFactor);
            view.Opacity = 1 - animationFactor;
        }

        private double GetViewElementHeightRequest(VisualElement view)
        {
            // Measured at the layout's current Width with unbounded height, this gives the height
            // the child wants at that width.
            SizeRequest sizeRequest = view.Measure(Width, double.PositiveInfinity);

            return sizeRequest.Request.Height;
        }

        #endregion

    }
}
