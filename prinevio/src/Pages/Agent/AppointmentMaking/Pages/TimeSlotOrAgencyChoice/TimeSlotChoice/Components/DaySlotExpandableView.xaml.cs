/*
 * Shows a day header that, when tapped, expands or collapses a panel of that day's time slots,
 * animating the panel's height and opacity and rotating the header arrow. On the first tap with a
 * DaySlotViewModel context, the header command binds that model's slot list to the panel, then
 * runs the day-selection command and toggles. Expand and Collapse share the _isExpanded flag and
 * the cached panel height, and each one aborts the other's running animation. The view starts
 * collapsed.
 */
using System;
using System.Threading.Tasks;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using NormeZo.UIComponents;
using NormeZo.UIComponents.DesignSystem.Styles;
using NormeZo.UIComponents.Extensions;
using NormeZo.UIComponents.Views.Images;
using prinevio.Sources.Pages;
using prinevio.Sources.Pages.Constants;


namespace prinevio.Sources.Pages.Agent.AppointmentMaking.Pages.TimeSlotOrAgencyChoice.TimeSlotChoice.Components
{
	[XamlCompilation(XamlCompilationOptions.Compile)]
	public partial class DaySlotExpandableView : StackLayout
	{
		#region Constants

		private const string EXPAND_ANIMATION_NAME = "Expand";
		private const string COLLAPSE_ANIMATION_NAME = "Collapse";

		private const uint EXPAND_COLLAPSE_ANIMATION_LENGTH = 300;
		private static readonly Easing EXPAND_COLLAPSE_ANIMATION_EASING = Easing.CubicOut;

		/// <summary>
		/// The arrow sits at 0 degrees when open and 180 when closed, and ExecuteAnimation moves it
		/// using the same progress value it uses for height.
		/// </summary>
		private const double EXPANDED_ARROW_ROTATION = 0;
		private const double COLLAPSED_ARROW_ROTATION = 180;

		#endregion Constants

		#region Fields

		/// <summary>
		/// This holds the target state and is set before an animation starts, so a tap during an
		/// animation reverses direction.
		/// </summary>
		private bool _isExpanded;
		private double _heightRequest;

		#endregion Fields

		#region Constructor

		internal DaySlotExpandableView()
		{
			InitializeComponent();
			InitializeVisibility(false);

			HeaderLayout.ClickedCommand = new Command(async () => 
			{
				if (BindingContext is DaySlotViewModel daySlotViewModel) 
				{
					if (FlowView.DataSource == null) {
						FlowView.DataSource = daySlotViewModel.TimeSlotViewModels;
					}

					daySlotViewModel.SelectDayCommand.Execute(null);
				}

				await ToggleVisibility();
			});
		}

		#endregion

		#region Methods

		private void InitializeVisibility(bool isExpanded)
		{
			_isExpanded = isExpanded;

			if (isExpanded)
			{
				FinishExpand();
			}
			else
			{
				FinishCollapse();
			}
		}

		private Task ToggleVisibility()
		{
			return _isExpanded
				? Collapse()
				: Expand();
		}

		private Task Collapse()
		{
			// Returns a completed task when the panel is already collapsed or collapsing, and
			// aborts a running expand so the two animations don't both drive the height.
			if (!_isExpanded || ExpandableLayout.AnimationIsRunning(COLLAPSE_ANIMATION_NAME))
			{
				return Task.FromResult<object>(null);
			}

			if (ExpandableLayout.AnimationIsRunning(EXPAND_ANIMATION_NAME))
			{
				ExpandableLayout.AbortAnimation(EXPAND_ANIMATION_NAME);
			}

			_isExpanded = false;
			var heightRequest = ComputeExpandableLayoutHeightRequest();

			// sadly provided animation extension does not allow to provide a delay
			return ExpandableLayout.Animator().AnimateAsync(COLLAPSE_ANIMATION_NAME, animationProgress =>
			{
				// Progress is inverted, so height and opacity run from full down to 0 and the
				// arrow turns from 0 to 180.
				ExecuteAnimation(heightRequest, 1 - animationProgress);
			}, 16, EXPAND_COLLAPSE_ANIMATION_LENGTH, EXPAND_COLLAPSE_ANIMATION_EASING, (f, cancelled) =>
			{
				FinishCollapse();
			});
		}

		private Task Expand()
		{
			if (_isExpanded || ExpandableLayout.AnimationIsRunning(EXPAND_ANIMATION_NAME))
			{
				return Task.FromResult<object>(null);
			}

			if (ExpandableLayout.AnimationIsRunning(COLLAPSE_ANIMATION_NAME))
			{
				ExpandableLayout.AbortAnimation(COLLAPSE_ANIMATION_NAME);
			}

			_isExpanded = true;
			var heightRequest = ComputeExpandableLayoutHeightRequest();

			ExpandableLayout.HeightRequest = 0;
			ExpandableLayout.IsVisible = true;

			// sadly provided animation extension does not allow to provide a delay
			return ExpandableLayout.Animator().AnimateAsync(EXPAND_ANIMATION_NAME, animationProgress =>
			{
				ExecuteAnimation(heightRequest, animationProgress);
			}, 16, EXPAND_COLLAPSE_ANIMATION_LENGTH, EXPAND_COLLAPSE_ANIMATION_EASING, (f, cancelled) =>
			{
				FinishExpand();
			});
		}

		private void ExecuteAnimation(double heightRequest, double animationProgress)
		{
			ExpandableLayout.HeightRequest = heightRequest * animationProgress;
			ExpandableLayout.Opacity = animationProgress;
			HeaderIcon.Rotation = COLLAPSED_ARROW_ROTATION * (1 - animationProgress);
		}

		private void FinishCollapse()
		{
			// Setting -1 clears the fixed height request, so the layout sizes itself again once
			// the animation ends.
			ExpandableLayout.HeightRequest = -1;
			ExpandableLayout.IsVisible = false;
			HeaderIcon.Rotation = COLLAPSED_ARROW_ROTATION;
		}

		private void FinishExpand()
		{
			ExpandableLayout.IsVisible = true;
			ExpandableLayout.HeightRequest = -1;
			HeaderIcon.Rotation = EXPANDED_ARROW_ROTATION;
		}

		private double ComputeExpandableLayoutHeightRequest()
		{
			// Only a positive cached value is reused, so a measurement of 0 or less is taken again
			// on the next call.
			if (_heightRequest > 0)
			{
				return _heightRequest;
			}

			// Available width is the view width minus both side margins and paddings of the panel
			// and the slot list, for example 360 - (16+16) - (8+8) = 312, measured against
			// unbounded height.
			var horizontalMargin = Width - GetHorizontalMarginPadding(ExpandableLayout) - GetHorizontalMarginPadding(FlowView);

			return _heightRequest = ExpandableLayout.Measure(horizontalMargin, double.PositiveInfinity).Request.Height;
		}
		private static double GetHorizontalMarginPadding(Layout layout)
		{
			return layout.Margin.HorizontalThickness + layout.Padding.HorizontalThickness;
		}

		#endregion
	}
}
