/*
 * Yes/No selector bound two-way to an answer state: a tap stores the answer, which updates both
 * buttons through the property-changed callback, and then raises Checked. The info and error
 * labels mirror their bindable properties, and the error label shows only when the message has
 * text.
 */
using System;
using prinevio.Sources.Model.StatusChange.Declaration.Enum;
using Xamarin.Forms;

namespace prinevio.Sources.Pages.StatusChange.Declaration.Detail.Components
{
	/// <summary>
	/// Yes/No choice of a status change declaration: "do you keep looking for a job". The answer is
	/// written back to IsLookingForAJob and Checked is raised on every tap.
	/// </summary>
	public partial class IsLookingForAJobSelector : StackLayout
	{
		/// <summary>
		/// Two-way by default, so a tapped answer flows back to the bound field. Xamarin runs the
		/// callback only when the value changes, so re-tapping the current answer leaves the
		/// buttons alone.
		/// </summary>
		public static readonly BindableProperty IsLookingForAJobProperty =
			BindableProperty.Create(nameof(IsLookingForAJob), typeof(StatusChangeAnswerState), typeof(IsLookingForAJobSelector), StatusChangeAnswerState.NO_ANSWER, BindingMode.TwoWay,
				propertyChanged: (bindable, oldValue, newValue) => ((IsLookingForAJobSelector) bindable).UpdateButtons());

		public static readonly BindableProperty InfoMessageProperty =
			BindableProperty.Create(nameof(InfoMessage), typeof(string), typeof(IsLookingForAJobSelector), string.Empty,
				propertyChanged: (bindable, oldValue, newValue) => ((IsLookingForAJobSelector) bindable).InfoMessageLabel.Text = (string) newValue);

		/// <summary>
		/// The label hides for null, empty or whitespace messages, so clearing the error also frees
		/// its space.
		/// </summary>
		public static readonly BindableProperty ErrorMessageProperty =
			BindableProperty.Create(nameof(ErrorMessage), typeof(string), typeof(IsLookingForAJobSelector), string.Empty,
				propertyChanged: (bindable, oldValue, newValue) =>
				{
					var errorMessageLabel = ((IsLookingForAJobSelector) bindable).ErrorMessageLabel;
					errorMessageLabel.Text = (string) newValue;
					errorMessageLabel.IsVisible = !string.IsNullOrWhiteSpace((string) newValue);
				});

		public event EventHandler Checked;

		public IsLookingForAJobSelector()
		{
			InitializeComponent();
			// The tapped button argument is ignored; each button maps to a fixed answer.
			YesButton.onItemTapped += (button) => Answer(StatusChangeAnswerState.YES);
			NoButton.onItemTapped += (button) => Answer(StatusChangeAnswerState.NO);
		}

		public StatusChangeAnswerState IsLookingForAJob
		{
			get { return (StatusChangeAnswerState) GetValue(IsLookingForAJobProperty); }
			set { SetValue(IsLookingForAJobProperty, value); }
		}

		public string InfoMessage
		{
			get { return (string) GetValue(InfoMessageProperty); }
			set { SetValue(InfoMessageProperty, value); }
		}

		public string ErrorMessage
		{
			get { return (string) GetValue(ErrorMessageProperty); }
			set { SetValue(ErrorMessageProperty, value); }
		}

		private void Answer(StatusChangeAnswerState answer)
		{
			// The answer is stored before Checked is raised, so handlers that validate see the new
			// answer.
			IsLookingForAJob = answer;
			Checked?.Invoke(this, EventArgs.Empty);
		}

		/// <summary>
		/// The radio buttons select themselves on tap; the other one is unselected here so only the
		/// current answer shows.
		/// </summary>
		private void UpdateButtons()
		{
			// Each button is changed only when its selection disagrees with the answer. With
			// NO_ANSWER both comparisons target unselected; with NO and Yes selected, both buttons
			// are changed.
			if (YesButton.IsSelected != (IsLookingForAJob == StatusChangeAnswerState.YES))
			{
				YesButton.ChangeButtonState();
			}
			if (NoButton.IsSelected != (IsLookingForAJob == StatusChangeAnswerState.NO))
			{
				NoButton.ChangeButtonState();
			}
		}
	}
}
