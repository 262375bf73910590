/*
 * Shows a horizontal row of StepView sections, filling every section up to CurrentStep and
 * emptying the rest. Bindable-property callbacks drive the control: a new step count, becoming
 * visible or switching animation off rebuilds all sections. CurrentStep and fill-percentage
 * changes replay the fill, and colour or radius changes are pushed into the existing sections.
 * Section widths are recomputed on each rebuild and on each real size change. Animated step
 * changes are tracked in AnimationTask, with a semaphore so that a new animated change starts only
 * when none is running.
 */
using System;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using NormeZo.Utils;
using Xamarin.Forms;
using Xamarin.Forms.Internals;

namespace SeldeTo.Core.Component.Steps
{

	public class StepBar : StackLayout
	{
		public static readonly BindableProperty BorderRadiusProperty =
			BindableProperty.Create("BorderRadius", typeof(double), typeof(StepBar), 0d, BindingMode.OneWay, null,
				(bindable, oldValue, newValue) => ((StepBar)bindable).UpdateStepsBorderRadius()
				  );

		public static readonly BindableProperty NumberOfStepsProperty =
			BindableProperty.Create("NumberOfSteps", typeof(int), typeof(StepBar), default(int), BindingMode.OneWay, null,
				  async (bindable, oldValue, newValue) => await ((StepBar)bindable).RefreshSteps()
				  );

		public static readonly BindableProperty CurrentStepProperty =
			BindableProperty.Create("CurrentStep", typeof(int), typeof(StepBar), default(int), BindingMode.OneWay, null,
				  async (bindable, oldValue, newValue) => await ((StepBar)bindable).RefreshCurrentStep((int)oldValue, (int)newValue)
				  );

		public static readonly BindableProperty CurrentStepFillPercentageProperty =
			BindableProperty.Create("CurrentStepFillPercentage", typeof(double), typeof(StepBar), (double)100, BindingMode.OneWay, null,
				  async (bindable, oldValue, newValue) => await ((StepBar)bindable).RefreshCurrentStep()
				  );

		public static readonly BindableProperty StepColorProperty =
			BindableProperty.Create("StepColor", typeof(Color), typeof(StepBar), default(Color), BindingMode.OneWay, null,
				(bindable, oldValue, newValue) => ((StepBar)bindable).UpdateStepsColor()
				  );

		public static readonly BindableProperty StepFilledColorProperty =
			BindableProperty.Create("StepFilledColor", typeof(Color), typeof(StepBar), default(Color), BindingMode.OneWay, null,
				  (bindable, oldValue, newValue) => ((StepBar)bindable).UpdateStepsFilledColor()
				  );

		public static readonly BindableProperty AnimationLengthProperty =
		   BindableProperty.Create("AnimationLength", typeof(uint), typeof(StepBar), (uint)600);

		public static readonly BindableProperty AnimationEasingProperty =
			BindableProperty.Create("AnimationEasing", typeof(Easing), typeof(StepBar), Easing.CubicInOut);

		public static readonly BindableProperty IsAnimatedProperty =
			BindableProperty.Create("IsAnimated", typeof(bool), typeof(StepBar), true, BindingMode.OneWay, null,
				  async (bindable, oldValue, newValue) =>
				  {
					  // Only switching animation off triggers a rebuild, which snaps every section
					  // to its final state; switching it on changes nothing until the next step
					  // change.
					  if (!(bool)newValue)
						  await ((StepBar)bindable).RefreshSteps();
				  });

		const double EPSILON = 0.0001;
		/// <summary>
		/// Guards the check-and-start of animated changes so two callbacks cannot both start a
		/// ChangeCurrentStep.
		/// </summary>
		readonly SemaphoreSlim _semaphore = new SemaphoreSlim(initialCount: 1, maxCount: 1);
		/// <summary>
		/// -1 means no size recorded yet, so the first positive allocation always counts as a
		/// change.
		/// </summary>
		double _width = -1, _height = -1;

		public StepBar()
		{
			Orientation = StackOrientation.Horizontal;
			HorizontalOptions = LayoutOptions.FillAndExpand;
		}

		public double BorderRadius
		{
			get { return (double)GetValue(BorderRadiusProperty); }
			set
			{
				SetValue(BorderRadiusProperty, value);
			}
		}

		public int NumberOfSteps
		{
			get { return (int)GetValue(NumberOfStepsProperty); }
			set { SetValue(NumberOfStepsProperty, value); }
		}

		public int CurrentStep
		{
			get { return (int)GetValue(CurrentStepProperty); }
			set { SetValue(CurrentStepProperty, value); }
		}

		public double CurrentStepFillPercentage
		{
			get { return (double)GetValue(CurrentStepFillPercentageProperty); }
			// Only this setter passes the value through Clamp; setting
			// CurrentStepFillPercentageProperty directly skips it.
			set { SetValue(CurrentStepFillPercentageProperty, value.Clamp(0, 100)); }
		}

		public Color StepColor
		{
			get { return (Color)GetValue(StepColorProperty); }
			set { SetValue(StepColorProperty, value); }
		}

		public Color StepFilledColor
		{
			get { return (Color)GetValue(StepFilledColorProperty); }
			set { SetValue(StepFilledColorProperty, value); }
		}

		public uint AnimationLength
		{
			get { return (uint)GetValue(AnimationLengthProperty); }
			set { SetValue(AnimationLengthProperty, value); }
		}

		public Easing AnimationEasing
		{
			get { return (Easing)GetValue(AnimationEasingProperty); }
			set { SetValue(AnimationEasingProperty, value); }
		}

		public bool IsAnimated
		{
			get { return (bool)GetValue(IsAnimatedProperty); }
			set { SetValue(IsAnimatedProperty, value); }
		}

		protected override void OnPropertyChanged(string propertyName = null)
		{
			base.OnPropertyChanged(propertyName);

			// A null name or a visibility change while visible rebuilds the sections,
			// fire-and-forget.
			if ((propertyName == null || propertyName.Equals(IsVisibleProperty.PropertyName)) && IsVisible)
				RefreshSteps().DoNotAwait();
		}

		protected override void OnSizeAllocated(double width, double height)
		{
			base.OnSizeAllocated(width, height);
			// Zero sizes and changes within EPSILON are ignored, so repeated layout passes do not
			// reassign widths.
			if (width > 0 && height > 0 && (Math.Abs(_width - width) > EPSILON || Math.Abs(_height - height) > EPSILON))
			{
				_width = width;
				_height = height;
				RefreshSectionsWidth();
			}
		}

		async Task RefreshCurrentStep()
		{
			await RefreshCurrentStep(CurrentStep - 1, CurrentStep);
		}

		Task RefreshSteps()
		{
			Children.Clear();

			for (var i = 1; i <= NumberOfSteps; i++)
			{
				var stepType = StepType.Default;
				if (i == 1 && i == NumberOfSteps)
					stepType = StepType.Single;
				else if (i == 1)
					stepType = StepType.First;
				else if (i == NumberOfSteps)
					stepType = StepType.Last;

				this.Children.Add(CreateStep(stepType));
			}

			RefreshSectionsWidth();

			// Forced from step 0, so every section is redrawn even while an animation is running.
			return RefreshCurrentStep(0, CurrentStep, forceRefresh: true);
		}

		void RefreshSectionsWidth()
		{
			if (Width > 0 && NumberOfSteps > 0)
			{
				// Example: Width 100, Spacing 6, 4 steps gives totalWidth 82, sectionWidth 20 and
				// a remainder of 2. The remainder is split 1 and 1, so the widths are 21, 20, 20,
				// 21 and they sum to 82.
				var totalWidth = Math.Round(Width - Spacing * (NumberOfSteps - 1), 2);
				var sectionWidth = Math.Floor(totalWidth / NumberOfSteps);

				var firstSectionWith = sectionWidth;
				var lastSectionWidth = sectionWidth;

				var reste = Math.Floor(totalWidth - (sectionWidth * NumberOfSteps));
				if (reste > 0)
				{
					var halfReste = Math.Floor(reste / 2);
					lastSectionWidth += halfReste;
					// For an odd remainder the first section gets the larger half, e.g. a
					// remainder of 3 gives last +1 and first +2.
					firstSectionWith += Math.Floor(reste - halfReste);
				}

				for (var i = 0; i < Children.Count; i++)
				{
					var v = Children[i];
					if (i == 0)
						v.WidthRequest = firstSectionWith;
					else if (i == NumberOfSteps - 1)
						v.WidthRequest = lastSectionWidth;
					else
						v.WidthRequest = sectionWidth;
				}
			}
		}

		void UpdateStepsBorderRadius()
		{
			foreach (var s in Children.OfType<StepView>())
				s.BorderRadius = BorderRadius;
		}

		void UpdateStepsColor()
		{
			foreach (var s in Children.OfType<StepView>())
				s.Color = StepColor;
		}

		void UpdateStepsFilledColor()
		{
			foreach (var s in Children.OfType<StepView>())
				s.FilledColor = StepFilledColor;
		}

		StepView CreateStep(StepType type)
		{
			return new StepView
			{
				HorizontalOptions = LayoutOptions.Start,
				BorderRadius = BorderRadius,
				Color = StepColor,
				FilledColor = StepFilledColor,
				Type = type
			};
		}

		Task AnimationTask { get; set; }

		async Task RefreshCurrentStep(int oldStep, int currentStep, bool forceRefresh = false)
		{
			// Forced or non-animated changes skip the lock and overwrite AnimationTask, even if an
			// earlier task is still running.
			if (forceRefresh || !IsAnimated)
			{
				AnimationTask = ChangeCurrentStep(oldStep, currentStep);
				return;
			}

			// Animated requests that arrive during a running animation are dropped, not queued.
			if (AnimationTask != null && !AnimationTask.IsCompleted)
				return;

			try
			{
				await _semaphore.WaitAsync();
				// Re-checked after the wait, because another caller may have started a task while
				// this one waited.
				if (AnimationTask != null && !AnimationTask.IsCompleted)
					return;

				AnimationTask = ChangeCurrentStep(oldStep, currentStep);
			}
			finally
			{
				_semaphore.Release();
			}
		}

		async Task ChangeCurrentStep(int currentStep, int stepToGo)
		{
			if (!Children.Any() || stepToGo < 0)
				return;

			// The total length is divided across the steps crossed with integer division: 600 from
			// step 1 to step 4 gives 200 per section, and a distance of 0 is treated as 1.
			var stepAnimationLength = Convert.ToUInt32(AnimationLength / Math.Max(1, Math.Abs(stepToGo - currentStep)));
			// Per-section moves use Linear easing so chained sections flow evenly; the configured
			// easing is used only when a single section animates.
			var stepEasing = AnimationLength == stepAnimationLength ? AnimationEasing : Easing.Linear;

			// Going forward fills the sections left to right; going back empties them right to
			// left.
			if (stepToGo >= currentStep)
			{
				for (var i = 0; i < Children.Count; i++)
					await ChangeCurrentStepOfSection(stepToGo, i, stepAnimationLength, stepEasing);
			}
			else
			{
				for (var i = Children.Count - 1; i >= 0; i--)
					await ChangeCurrentStepOfSection(stepToGo, i, stepAnimationLength, stepEasing);
			}
		}

		async Task ChangeCurrentStepOfSection(int stepToGo, int index, uint animationLength, Easing easing)
		{
			// Indices past the end and children that are not StepView are skipped.
			if (index >= Children.Count || !(Children[index] is StepView wizardItemView)) return;
			// Steps are one-based and indices zero-based. For stepToGo 3, indices 0 and 1 fill to
			// 100, index 2 fills to CurrentStepFillPercentage, and index 3 onward is emptied.
			if (index > stepToGo - 1)
				await wizardItemView.Empty(animationLength, easing, IsAnimated);
			else
			{
				var percent = (stepToGo - 1 == index) ? CurrentStepFillPercentage : 100;
				await wizardItemView.Fill(animationLength, easing, IsAnimated, percent);
			}
		}
	}
}
