/*
 * A two-choice control that slides a Selection view across to whichever option was tapped. That
 * choice is only accepted if the option's bound command can execute. While nothing is chosen,
 * Selection is a thin separator between the two labels. A tap animates Selection's radius and
 * frame onto the tapped button, then records State, recolours the labels and runs the command.
 * Reset returns the state, label colours and separator layout to the initial no-choice look.
 */
using System;
using Xamarin.Forms;
using Xamarin.Forms.Internals;
using NormeZo.UIComponents.Views.ContentViews;
using System.Threading.Tasks;
using System.Windows.Input;


namespace prinevio.Sources.Pages.Component
{
	public partial class YesNoButton : UIContentView
	{
		/// <summary>
		/// With position and height proportional and width absolute, this centres a 1-unit-wide bar
		/// that spans 55% of the height.
		/// </summary>
		private static readonly Rectangle DefaultSeparatorLayout = new Rectangle(0.5, 0.5, 1, 0.55);
		/// <summary>
		/// Changing the separator colour repaints Selection immediately, even while it is showing a
		/// Yes or No selection.
		/// </summary>
		public static readonly BindableProperty SeparatorColorProperty = BindableProperty.Create(nameof(SeparatorColor), typeof(Color), typeof(YesNoButton), Color.Default, BindingMode.TwoWay, propertyChanged: (bindable, oldValue, newValue) => ((YesNoButton)bindable).Selection.BackgroundColor = (Color)newValue);
		public static readonly BindableProperty SelectorColorProperty = BindableProperty.Create(nameof(SelectorColor), typeof(Color), typeof(YesNoButton), Color.Default, BindingMode.TwoWay);
		public static readonly BindableProperty SeparatorLayoutBoundsProperty = BindableProperty.Create(nameof(SeparatorLayoutBounds), typeof(Rectangle), typeof(YesNoButton), DefaultSeparatorLayout, BindingMode.TwoWay);
		public static readonly BindableProperty YesCommandProperty = BindableProperty.Create(nameof(YesCommand), typeof(ICommand), typeof(YesNoButton), null, BindingMode.TwoWay);
		public static readonly BindableProperty NoCommandProperty = BindableProperty.Create(nameof(NoCommand), typeof(ICommand), typeof(YesNoButton), null, BindingMode.TwoWay);

		public static readonly BindableProperty TextButtonSelectedColorProperty = BindableProperty.Create(nameof(TextButtonSelectedColor), typeof(Color), typeof(YesNoButton), Color.White, BindingMode.TwoWay);
		public static readonly BindableProperty TextButtonUnselectedColorProperty = BindableProperty.Create(nameof(TextButtonUnselectedColor), typeof(Color), typeof(YesNoButton), Color.Black, BindingMode.TwoWay);
		public static readonly BindableProperty TextButtonOppositeSelectedColorProperty = BindableProperty.Create(nameof(TextButtonOppositeSelectedColor), typeof(Color), typeof(YesNoButton), Color.Black, BindingMode.TwoWay);

		public ICommand YesCommand
		{
			get { return (ICommand)GetValue(YesCommandProperty); }
			set { SetValue(YesCommandProperty, value); }
		}

		public ICommand NoCommand
		{
			get { return (ICommand)GetValue(NoCommandProperty); }
			set { SetValue(NoCommandProperty, value); }
		}

		public Color SeparatorColor
		{
			get { return (Color)GetValue(SeparatorColorProperty); }
			set { SetValue(SeparatorColorProperty, value); }
		}

		public Color TextButtonSelectedColor
		{
			get { return (Color)GetValue(TextButtonSelectedColorProperty); }
			set { SetValue(TextButtonSelectedColorProperty, value); }
		}

		public Color TextButtonUnselectedColor
		{
			get { return (Color)GetValue(TextButtonUnselectedColorProperty); }
			set { SetValue(TextButtonUnselectedColorProperty, value); }
		}

		public Color TextButtonOppositeSelectedColor
		{
			get { return (Color)GetValue(TextButtonOppositeSelectedColorProperty); }
			set { SetValue(TextButtonOppositeSelectedColorProperty, value); }
		}

		public Color SelectorColor
		{
			get { return (Color)GetValue(SelectorColorProperty); }
			set { SetValue(SelectorColorProperty, value); }
		}

		public Rectangle SeparatorLayoutBounds
		{
			get { return (Rectangle)GetValue(SeparatorLayoutBoundsProperty); }
			set { SetValue(SeparatorLayoutBoundsProperty, value); }
		}

		public YesNoButtonStates State { get; private set; }

        /// <summary>
        /// This is the duration, in milliseconds, of both the slide and the radius change.
        /// </summary>
        private const uint ANIMATION_TIME = 100;
        /// <summary>
        /// Radius animations share this name, so AbortAnimation can cancel a radius animation that
        /// is still running.
        /// </summary>
        private const string RADIUS_ANIMATION_NAME = "RadiusAnimation";

		public YesNoButton()
		{
			InitializeComponent();

            UpdateLabels();

            Reset();

			// Nothing happens unless YesCommand exists and can execute. State and label colours
			// change only after the slide finishes, and the command runs last.
			YesButton.ClickedCommand = new Command(async () =>
			{
				if (YesCommand != null && YesCommand.CanExecute(null))
				{
					await AnimateViewInAbsoluteLayout(Selection, YesButton, ANIMATION_TIME, Easing.Linear);
					State = YesNoButtonStates.Yes;
					UpdateLabels();
					YesCommand?.Execute(null);
				}
			});

			NoButton.ClickedCommand = new Command(async () =>
			{
				if (NoCommand != null && NoCommand.CanExecute(null))
				{
					await AnimateViewInAbsoluteLayout(Selection, NoButton, ANIMATION_TIME, Easing.Linear);
					State = YesNoButtonStates.No;
					UpdateLabels();
					NoCommand?.Execute(null);
				}
			});
		}

		/// <summary>
		/// The width request is twice the wider label, rounded up, so both halves stay equal. For
		/// example, label widths of 40.3 and 55.1 give 2 × 56 = 112. The height comes from the base
		/// measurement, and the minimum is pinned to the request so the control is not squeezed
		/// narrower.
		/// </summary>
		protected override SizeRequest OnMeasure(double widthConstraint, double heightConstraint)
		{
			var sizeRequest = base.OnMeasure(widthConstraint, heightConstraint);

			var yesLabelSize = YesLabel.Measure(widthConstraint, heightConstraint, MeasureFlags.IncludeMargins);
			var noLabelSize = NoLabel.Measure(widthConstraint, heightConstraint, MeasureFlags.IncludeMargins);

			// Don't know why but for nice-looking style I need to ceil it
			var maxWidth = Math.Ceiling(Math.Max(yesLabelSize.Request.Width, noLabelSize.Request.Width));

			// Set the request width to a double of max one
			sizeRequest.Request = new Size(maxWidth * 2.0, sizeRequest.Request.Height);
			sizeRequest.Minimum = sizeRequest.Request;

			return sizeRequest;
		}

		/// <summary>
		/// The chosen label gets TextButtonSelectedColor and the other gets
		/// TextButtonOppositeSelectedColor. NoChoice, or any other state, paints both labels
		/// TextButtonUnselectedColor.
		/// </summary>
		private void UpdateLabels()
		{
			switch (State)
			{
				case YesNoButtonStates.Yes:
					YesLabel.TextColor = TextButtonSelectedColor;
					NoLabel.TextColor = TextButtonOppositeSelectedColor;
					break;
				case YesNoButtonStates.No:
					YesLabel.TextColor = TextButtonOppositeSelectedColor;
					NoLabel.TextColor = TextButtonSelectedColor;
					break;
				default:
					YesLabel.TextColor = TextButtonUnselectedColor;
					NoLabel.TextColor = TextButtonUnselectedColor;
					break;
			}
		}

		public void Reset()
		{
			State = YesNoButtonStates.NoChoice;
			UpdateLabels();
            // Selection goes back to separator form, with a radius of 1 and SeparatorColor, at
            // SeparatorLayoutBounds.
            Selection.BorderRadius = 1;
            Selection.BackgroundColor = SeparatorColor;
			AbsoluteLayout.SetLayoutBounds(Selection, SeparatorLayoutBounds);
			AbsoluteLayout.SetLayoutFlags(Selection, AbsoluteLayoutFlags.PositionProportional | AbsoluteLayoutFlags.HeightProportional);
		}

		/// <summary>
		/// The button's layout bounds are captured before the animation, and LayoutTo moves the
		/// view to the button's current on-screen Bounds. Afterwards, the view is pinned to those
		/// layout bounds with all flags proportional, so later layout passes keep it over the
		/// button. The radius animates towards this control's own BorderRadius.
		/// </summary>
		private async Task AnimateViewInAbsoluteLayout(UIContentView view, ClickableContentView button, uint time, Easing easing = null)
		{
			view.BackgroundColor = SelectorColor;
			var rectAbsolute = AbsoluteLayout.GetLayoutBounds(button);
			var newRect = button.Bounds;

            view.AbortAnimation(RADIUS_ANIMATION_NAME);
			await Task.WhenAll(
                RadiusTo(view, view.BorderRadius, BorderRadius, (double c) => view.BorderRadius = c, time),
				view.LayoutTo(newRect, time, easing)
			);
			AbsoluteLayout.SetLayoutBounds(view, rectAbsolute);
			AbsoluteLayout.SetLayoutFlags(view, AbsoluteLayoutFlags.All);
		}

        private Task<bool> RadiusTo(UIContentView self, double fromRadius, double toRadius, Action<double> callback, uint length, Easing easing = null)
        {
            // This interpolates linearly. Going from 1 to 9, a progress of t = 0.5 gives 1 + 0.5 ×
            // 8 = 5.
            return RadiusAnimation(self, RADIUS_ANIMATION_NAME, (t) => fromRadius + t * (toRadius - fromRadius), callback, length, easing);
        }

        private Task<bool> RadiusAnimation(UIContentView element, string name, Func<double, double> transform, Action<double> callback, uint length, Easing easing)
        {
            easing = easing ?? Easing.Linear;
            var taskCompletionSource = new TaskCompletionSource<bool>();
            // The animation ticks every 16 ms. Its finished callback completes the task with the
            // cancelled flag, so the result is true when the animation was cut short.
            element.Animate(name, transform, callback, 16, length, easing, (v, c) => taskCompletionSource.SetResult(c));
            return taskCompletionSource.Task;
        }
    }
}
