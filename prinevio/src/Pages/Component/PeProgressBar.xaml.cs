/*
 * Draws a step indicator: a row of sections inside progressBar, where sections up to the current
 * step are filled by an animated overlay and the rest are emptied, plus a label showing StepsText.
 * Setting NumberOfSteps rebuilds the sections and then redraws the current step, while setting
 * CurrentStep animates the fills toward the new step. Animation passes share one task field, so a
 * pass that is already running absorbs later requests and re-runs itself for whatever CurrentStep
 * holds when it ends. Section widths and deferred fills are recomputed when the control, or a
 * section's track, gets a real size.
 */
using System;
using System.Threading.Tasks;
using prinevio.Sources.Pages.Constants;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace prinevio.Sources.Pages.Component
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class PeProgressBar : StackLayout
    {
        /// <summary>
        /// Static initialisers run in textual order, so these defaults are set before the
        /// properties below capture them. Changing these fields afterwards does not alter the
        /// registered defaults. AnimationTime is passed to LayoutTo as milliseconds.
        /// </summary>
        public static int DEFAULT_ANIMATION_TIME = 600;
        public static Easing DEFAULT_ANIMATION_EASING = Easing.CubicInOut;

        /// <summary>
        /// This callback fires before the new value is stored, so inside RefreshAll the
        /// NumberOfSteps getter still returns the previous count; that is why the new count is
        /// passed in explicitly.
        /// </summary>
        public static readonly BindableProperty NumberOfStepsProperty =
            BindableProperty.Create("NumberOfSteps", typeof(int), typeof(PeProgressBar), 0, BindingMode.TwoWay, propertyChanging: async (bindable, oldValue, newValue) =>
            {
                if (newValue != oldValue)
                {
                    await ((PeProgressBar)bindable).RefreshAll((int)newValue);
                }
            });

        /// <summary>
        /// As with NumberOfSteps, this runs before the new value is stored. ChangeCurrentStep
        /// therefore still sees the previous CurrentStep when it chooses the animation direction.
        /// </summary>
        public static readonly BindableProperty CurrentStepProperty =
            BindableProperty.Create("CurrentStep", typeof(int), typeof(PeProgressBar), 0, BindingMode.TwoWay, propertyChanging: async (bindable, oldValue, newValue) =>
            {
                if (newValue != oldValue)
                {
                    await ((PeProgressBar)bindable).RefreshCurrentStep((int)newValue);
                }
            });

        public static readonly BindableProperty StepsTextProperty =
            BindableProperty.Create("StepsText", typeof(string), typeof(PeProgressBar), string.Empty, BindingMode.TwoWay, propertyChanging: (bindable, oldValue, newValue) =>
            {
                if (newValue != oldValue)
                {
                    ((PeProgressBar)bindable).RefreshStepText((string)newValue);
                }
            });

        public static readonly BindableProperty AnimationTimeProperty =
            BindableProperty.Create("AnimationTime", typeof(int), typeof(PeProgressBar), DEFAULT_ANIMATION_TIME, BindingMode.TwoWay);

        public static readonly BindableProperty AnimationEasingProperty =
            BindableProperty.Create("AnimationEasing", typeof(Easing), typeof(PeProgressBar), DEFAULT_ANIMATION_EASING, BindingMode.TwoWay);

        /// <summary>
        /// Holds the pass in progress, if there is one. RefreshCurrentStep hands this task back
        /// instead of starting a second pass, so concurrent requests share one set of animations.
        /// </summary>
        private Task _refreshCurrentStepTask = null;

        public PeProgressBar()
        {
            InitializeComponent();

            progressBar.Spacing = UIConstants.OnePixel;
            // Section widths and deferred fills can only be worked out once the control has a
            // size, so both are redone on every resize. The step refresh here is not awaited.
            SizeChanged += (sender, e) =>
            {
                RefreshCurrentStep(CurrentStep);
                RefreshSectionsWidth();
            };
        }

        private void RefreshStepText(string text)
        {
            StepCounter.Text = text;
        }

        /// <summary>
        /// Rebuilds every section from scratch, giving the first and last sections their own type;
        /// with a single step, that one section is FIRST_SECTION. The new overlays start empty, so
        /// the current step is replayed afterwards to refill them.
        /// </summary>
        private async Task RefreshAll(int numberOfSteps)
        {
            RemoveAllSections();

            for (int i = 1; i <= numberOfSteps; i++)
            {
                var sectionType = PeProgressBarSectionType.DEFAULT_SECTION;
                if (i == 1)
                    sectionType = PeProgressBarSectionType.FIRST_SECTION;
                else if (i == numberOfSteps)
                    sectionType = PeProgressBarSectionType.LAST_SECTION;

                progressBar.Children.Add(CreateNewSection(sectionType));
            }

            await RefreshCurrentStep(CurrentStep);
        }

        private void RemoveAllSections()
        {
            while (progressBar.Children.Count > 0)
            {
                progressBar.Children.RemoveAt(0);
            }
        }

        /// <summary>
        /// Splits the bar's width, less a fixed 30 and the gaps between sections, into equal
        /// whole-number widths and gives the leftover whole units to the two ends, with the first
        /// getting the larger half. For example, with Width 330, Spacing 1 and 4 steps: gaps total
        /// 3, available width is 297, the default width is 74 and the leftover is 1, so the last
        /// gets +0 and the first +1, giving 75, 74, 74, 74.
        /// </summary>
        private void RefreshSectionsWidth()
        {
            progressBar.HorizontalOptions = LayoutOptions.FillAndExpand;

            // This is skipped before the first layout, while Width is not yet positive, and when
            // there are no steps, which also avoids dividing by zero.
            if (progressBar.Width > 0 && NumberOfSteps > 0)
            {
                var totalSpacing = progressBar.Spacing * (NumberOfSteps - 1);
                var actualgrogressBarSize = progressBar.Width - 30 - totalSpacing;
                var defaultSectionWidth = Math.Floor(actualgrogressBarSize / NumberOfSteps);
                // Any fraction below one unit is dropped here, so the section widths plus gaps can
                // fall slightly short of the available width.
                var unevenSectionsWidth = Math.Floor(actualgrogressBarSize - (defaultSectionWidth * NumberOfSteps));
                var firstSectionWidth = defaultSectionWidth;
                var lastSectionWidth = defaultSectionWidth;

                if (unevenSectionsWidth > 0)
                {
                    lastSectionWidth += Math.Floor(unevenSectionsWidth / 2);
                    firstSectionWidth += Math.Floor(unevenSectionsWidth - Math.Floor(unevenSectionsWidth / 2));
                }

                var width = 0.0;
                AbsoluteLayout section = null;
                for (var i = 0; i < progressBar.Children.Count; ++i)
                {
                    section = progressBar.Children[i] as AbsoluteLayout;
                    if (section != null)
                    {
                        // The index is checked against NumberOfSteps rather than the child count.
                        // With one step, the only section takes the first width.
                        if (i == 0)
                        {
                            width = firstSectionWidth;
                        }
                        else if (i == NumberOfSteps - 1)
                        {
                            width = lastSectionWidth;
                        }
                        else
                        {
                            width = defaultSectionWidth;
                        }

                        section.WidthRequest = width;
                        section.HorizontalOptions = LayoutOptions.Start;
                    }
                }
            }

            progressBar.HorizontalOptions = LayoutOptions.Center;
        }

        private AbsoluteLayout CreateNewSection(PeProgressBarSectionType sectionType)
        {
            // Each section is an absolute layout of height 6 holding two PeProgressBarSection
            // children. Child 0 is the track, whose width is the fill target, and child 1 is the
            // overlay that is animated to show progress. ChangeCurrentStepOfSection,
            // ShowPassedSection and HideNotPassedSection rely on this child order.
            var newProgressBarSection = new AbsoluteLayout
            {
                HorizontalOptions = LayoutOptions.Start,
                VerticalOptions = LayoutOptions.Fill,
                BackgroundColor = Color.Transparent,
                HeightRequest = 6
            };

            var progressBarSection = new PeProgressBarSection
            {
                HorizontalOptions = LayoutOptions.FillAndExpand,
                VerticalOptions = LayoutOptions.FillAndExpand,
                Spacing = 0,
                SectionType = sectionType,
                BackgroundColor = UIConstants.PROGRESS_BAR_SECTION_BACKGROUND_COLOR
            };

            var progressBarSectionChild = new PeProgressBarSection
            {
                HorizontalOptions = LayoutOptions.Start,
                VerticalOptions = LayoutOptions.FillAndExpand,
                Spacing = 0,
                WidthRequest = 0,
                SectionType = sectionType,
                BackgroundColor = UIConstants.PROGRESS_BAR_SECTION_BACKGROUND_COLOR
            };
            // Gives the overlay zero bounds so that its Width reads 0, which ShowPassedSection
            // requires before it will animate a fill.
            progressBarSectionChild.Layout(new Rectangle(0, 0, 0, 0));

            // With AbsoluteLayoutFlags.All the rectangle is proportional, so (0, 0, 1, 1) makes
            // the child cover the whole section.
            newProgressBarSection.Children.Add(progressBarSection, new Rectangle(0, 0, 1, 1), AbsoluteLayoutFlags.All);
            newProgressBarSection.Children.Add(progressBarSectionChild, new Rectangle(0, 0, 1, 1), AbsoluteLayoutFlags.All);

            return newProgressBarSection;
        }

        public int NumberOfSteps
        {
            get
            {
                return (int)GetValue(NumberOfStepsProperty);
            }
            set
            {
                // Keeps CurrentStep no greater than the step count by lowering it before the new
                // count is stored. For example, going from 5 steps at step 4 to 3 steps sets step
                // 3 first.
                if (value < CurrentStep)
                {
                    CurrentStep = value;
                }
                SetValue(NumberOfStepsProperty, value);
            }
        }

        public int CurrentStep
        {
            get
            {
                return (int)GetValue(CurrentStepProperty);
            }
            set
            {
                SetValue(CurrentStepProperty, value);
            }
        }

        public string StepsText
        {
            get
            {
                return (string)GetValue(StepsTextProperty);
            }
            set
            {
                SetValue(StepsTextProperty, value);
            }
        }

        public int AnimationTime
        {
            get
            {
                return (int)GetValue(AnimationTimeProperty);
            }
            set
            {
                SetValue(AnimationTimeProperty, value);
            }
        }

        public Easing AnimationEasing
        {
            get
            {
                return (Easing)GetValue(AnimationEasingProperty);
            }
            set
            {
                SetValue(AnimationEasingProperty, value);
            }
        }

        /// <summary>
        /// Returns the running pass rather than queueing a new one. The requested value is not
        /// lost, because the running pass re-checks CurrentStep when it finishes.
        /// </summary>
        private Task RefreshCurrentStep(int currentStep)
        {
            if (_refreshCurrentStepTask == null || _refreshCurrentStepTask.IsCompleted)
            {
                _refreshCurrentStepTask = ChangeCurrentStep(currentStep);
            }

            return _refreshCurrentStepTask;
        }

        private async Task ChangeCurrentStep(int stepToGo)
        {
            var oldStep = stepToGo;

            // A target step of zero or less, or having no sections, animates nothing.
            if (progressBar.Children.Count > 0 && oldStep > 0)
            {
                // Moving forward fills sections left to right, and moving back empties them right
                // to left, so the bar grows or shrinks from its end.
                if (stepToGo >= CurrentStep)
                {
                    for (var index = 0; index < progressBar.Children.Count; ++index)
                    {
                        await ChangeCurrentStepOfSection(stepToGo, index);
                    }
                }
                else
                {
                    // Clamping to Children.Count keeps the index valid if RefreshAll removes
                    // sections during an await. For example, from index 5 with three sections
                    // left, the next index is 2.
                    for (var index = progressBar.Children.Count - 1; index >= 0; index = Math.Min(index, progressBar.Children.Count) - 1)
                    {
                        await ChangeCurrentStepOfSection(stepToGo, index);
                    }
                }
            }

            // If CurrentStep changed while this pass was animating, those requests received this
            // same task, so run again for the latest value.
            if (oldStep != CurrentStep)
            {
                await ChangeCurrentStep(CurrentStep);
            }
        }

        private async Task ChangeCurrentStepOfSection(int stepToGo, int index)
        {
            AbsoluteLayout section = null;
            StackLayout sectionToFill = null;

            section = progressBar.Children[index] as AbsoluteLayout;
            if (section != null)
            {
                // The index is zero-based: for step 3, indexes 0 to 2 are filled and index 3
                // onward are emptied.
                if (index > stepToGo - 1)
                {
                    await HideNotPassedSection(section);
                    return;
                }

                sectionToFill = section.Children[0] as StackLayout;
                if (sectionToFill != null)
                {
                    // The track has no size yet, so filling is deferred until it is sized, when
                    // the handler reruns the refresh. Removing the handler before adding it keeps
                    // it subscribed only once.
                    if (sectionToFill.Width <= 0)
                    {
                        sectionToFill.SizeChanged -= HandleSizeChangedOnPassedSection;
                        sectionToFill.SizeChanged += HandleSizeChangedOnPassedSection;
                    }
                    else
                    {
                        sectionToFill.SizeChanged -= HandleSizeChangedOnPassedSection;

                        await ShowPassedSection(section);
                    }
                }
            }
        }

        /// <summary>
        /// This is async void because it is an event handler. It goes through RefreshCurrentStep so
        /// it joins any pass that is already running.
        /// </summary>
        private async void HandleSizeChangedOnPassedSection(object sender, EventArgs e)
        {
            await RefreshCurrentStep(CurrentStep);
        }

        private async Task ShowPassedSection(AbsoluteLayout section)
        {
            var sectionToFill = section.Children[1] as StackLayout;
            var sectionToHide = section.Children[0] as StackLayout;
            // Only an empty overlay is animated, so sections that are already filled are not
            // replayed on later passes. The colour is set first so the overlay is visible while it
            // grows to the track's width.
            if (sectionToFill != null && sectionToHide != null && sectionToFill.Width == 0)
            {
                sectionToFill.BackgroundColor = UIConstants.PROGRESS_BAR_SECTION_PASSED_BACKGROUND_COLOR;

                var rectToFill = new Rectangle(0, 0, sectionToHide.Width, 6);
                await sectionToFill.LayoutTo(rectToFill, (uint)AnimationTime, AnimationEasing);
            }
        }

        private async Task HideNotPassedSection(AbsoluteLayout section)
        {
            var sectionToFill = section.Children[1] as StackLayout;
            // Nothing happens for an overlay that is already empty.
            if (sectionToFill != null && sectionToFill.Width > 0)
            {
                var rectToFill = new Rectangle(0, 0, 0, 6);
                await sectionToFill.LayoutTo(rectToFill, (uint)AnimationTime, AnimationEasing);

                // The colour is reset only after the shrink finishes, so the overlay keeps the
                // passed colour while it animates.
                sectionToFill.BackgroundColor = UIConstants.PROGRESS_BAR_SECTION_BACKGROUND_COLOR;
            }
        }
    }
}
