/*
 * Builds a read-only summary of a user's status declaration and fills the child statement views
 * from it. `Init` stores the session, the declaration and the force flag, then reads this class's
 * answer, text and accessibility-text properties and copies each result into the matching child
 * view. Every one of those getters dereferences `_currentDeclaration` or `Session`, so none can be
 * read before `Init`. `InitWorkPeriod` runs last: it sets the starting expanded state of the
 * periodic work list and wires its toggle button. Expand and collapse animations turn the arrow
 * and raise `PeriodVisibilityChanged` when they finish.
 */
using Autofac;
using Plugin.SecureStorage.Abstractions;
using Plugin.Settings.Abstractions;
using prinevio.Configuration;
using SeldeTo.Core.Component;
using System;
using Xamarin.Forms;
using prinevio.Sources.Model.StatusUpdate.Declaration;
using prinevio.Sources.Model.StatusUpdate.Declaration.Events;
using prinevio.Sources.Model.Session;
using prinevio.Sources.Utils;
using NormeZo.Utils.Commands;
using NormeZo.Utils.Formaters;
using prinevio.Sources.Services.StatusUpdate.Commons.Utils;
using prinevio.Sources.Utils.Accessibility;
using prinevio.Sources.Pages.Constants;

namespace prinevio.Sources.Pages.StatusUpdate.Components
{
	public partial class StatusUpdateSummaryContent : StackLayout
	{
		/// <summary>
		/// Defaults to true with two-way binding. In this class it is read only by
		/// `InitWorkPeriod`, so changing it after `Init` does not re-lay out the period list.
		/// </summary>
		public static readonly BindableProperty WorkPeriodVisibleProperty = BindableProperty.Create(nameof(WorkPeriodVisible), typeof(bool), typeof(StatusUpdateSummaryContent), true, BindingMode.TwoWay);

		/// <summary>
		/// Assigned by `Init` and null until then; every statement getter reads it.
		/// </summary>
		private IUserStatusDeclaration _currentDeclaration;
		/// <summary>
		/// When true, the looking-for-a-job statement is shown even if unanswered, and
		/// `NOT_ANSWERED` produces the Yes answer label.
		/// </summary>
		private bool _forceLookingForAJob;
		/// <summary>
		/// One collection instance is reused: each read of `WorkedPeriodicallyDeclaration` clears
		/// it and refills it.
		/// </summary>
		private ObservableDeclarationEventCollection<WorkPeriodDeclarationEvent> _workedPeriodicalyPeriod;

		/// <summary>
		/// Starts with an empty handler so `Invoke` needs no null check.
		/// </summary>
		public event EventHandler<StatusUpdatePeriodVisibilityEventArgs> PeriodVisibilityChanged = (sender, args) => { };

		/// <summary>
		/// Assigned by `Init`; used for the user category, gender and periodic showbiz flags.
		/// </summary>
		private ISessionManager Session { get; set; }

		public bool WorkPeriodVisible
		{
			get => (bool)GetValue(WorkPeriodVisibleProperty);
			set => SetValue(WorkPeriodVisibleProperty, value);
		}

	    /// <summary>
	    /// YES on either the one-off or the periodic work question wins over NO. For example,
	    /// Worked NO with WorkedPeriodically YES gives the Yes label. The user category picks
	    /// between the entertainment-worker and regular label variants.
	    /// </summary>
	    public string WorkedDeclarationAnswer
	    {
	        get
	        {
	            bool isEnterta = Session.CurrentUser.UserInfo.UserCategory == Model.User.Enum.UserCategory.ENTERTAINMENT_WORKER;

                if (_currentDeclaration.Worked.Answer == AnswerState.YES
	                || _currentDeclaration.WorkedPeriodically.Answer == AnswerState.YES)
	            {
	                return isEnterta
	                    ? Res.AppResources.StatusUpdateSummaryWorkedYes_IS_StatementLabel
	                    : Res.AppResources.StatusUpdateSummaryWorkedYes_RG_StatementLabel;
	            }

	            // Reached only when neither answer is YES.
	            if (_currentDeclaration.Worked.Answer == AnswerState.NO
	                || _currentDeclaration.WorkedPeriodically.Answer == AnswerState.NO)
	            {
	                return isEnterta
	                    ? Res.AppResources.StatusUpdateSummaryISNoStatementLabel
	                    : Res.AppResources.StatusUpdateSummaryWorkedNoStatementLabel;
	            }

	            // Both answers are in some other state, such as not answered, so no answer label
	            // is shown.
	            return string.Empty;
	        }
	    }

		/// <summary>
		/// Maps YES and NO to their labels and any other state to an empty string. The sick leave,
		/// disability, retirement and maternity getters below follow the same mapping.
		/// </summary>
		public string InternshipPeriodDeclarationAnswer
		{
			get
			{
				if (_currentDeclaration.InternshipPeriod.Answer == AnswerState.YES)
				{
					return Res.AppResources.StatusUpdateSummaryInternshipPeriodYesStatementLabel;
				}

				if (_currentDeclaration.InternshipPeriod.Answer == AnswerState.NO)
				{
					return Res.AppResources.StatusUpdateSummaryInternshipPeriodNoStatementLabel;
				}

				return string.Empty;
			}
		}

		public string SickLeaveDeclarationAnswer
		{
			get
			{
				if (_currentDeclaration.SickLeave.Answer == AnswerState.YES)
				{
					return Res.AppResources.StatusUpdateSummarySickLeaveYesStatementLabel;
				}

				if (_currentDeclaration.SickLeave.Answer == AnswerState.NO)
				{
					return Res.AppResources.StatusUpdateSummarySickLeaveNoStatementLabel;
				}

				return string.Empty;
			}
		}

		public string DisabilityDeclarationAnswer
		{
			get
			{
				if (_currentDeclaration.Disability.Answer == AnswerState.YES)
				{
					return Res.AppResources.StatusUpdateSummaryDisabilityYesStatementLabel;
				}

				if (_currentDeclaration.Disability.Answer == AnswerState.NO)
				{
					return Res.AppResources.StatusUpdateSummaryDisabilityNoStatementLabel;
				}

				return string.Empty;
			}
		}

		public string RetirementDeclarationAnswer
		{
			get
			{
				if (_currentDeclaration.Retirement.Answer == AnswerState.YES)
				{
					return Res.AppResources.StatusUpdateSummaryRetirementYesStatementLabel;
				}

				if (_currentDeclaration.Retirement.Answer == AnswerState.NO)
				{
					return Res.AppResources.StatusUpdateSummaryRetirementNoStatementLabel;
				}

				return string.Empty;
			}
		}

		public string MaternityLeaveDeclarationAnswer
		{
			get
			{
				if (_currentDeclaration.MaternityLeave.Answer == AnswerState.YES)
				{
					return Res.AppResources.StatusUpdateSummaryMaternityLeaveYesStatementLabel;
				}

				if (_currentDeclaration.MaternityLeave.Answer == AnswerState.NO)
				{
					return Res.AppResources.StatusUpdateSummaryMaternityLeaveNoStatementLabel;
				}

				return string.Empty;
			}
		}

		public string LookingForAJobDeclarationAnswer => GetLookingForAJobDeclarationAnswer();

		/// <summary>
		/// `&amp;&amp;` binds tighter than `||`, so a forced `NOT_ANSWERED` counts as YES. For
		/// example, forced with `NOT_ANSWERED` gives the Yes label, forced with NO still gives the
		/// No label, and unforced with `NOT_ANSWERED` gives an empty string.
		/// </summary>
		private string GetLookingForAJobDeclarationAnswer()
		{
			if (_currentDeclaration.LookingForAJob.Answer == AnswerState.YES
			    || _forceLookingForAJob && _currentDeclaration.LookingForAJob.Answer == AnswerState.NOT_ANSWERED)
			{
				return Res.AppResources.StatusUpdateSummaryLookingForAJobYesStatementLabel;
			}

			if (_currentDeclaration.LookingForAJob.Answer == AnswerState.NO)
			{
				return Res.AppResources.StatusUpdateSummaryLookingForAJobNoStatementLabel;
			}

			return string.Empty;
		}

		/// <summary>
		/// This getter has a side effect: each read clears the shared instance and rebuilds it.
		/// `PeriodList` holds that same instance, so every later read refills the list it shows.
		/// The list stays empty unless the user is a periodic showbiz worker who answered YES.
		/// </summary>
		public ObservableDeclarationEventCollection<WorkPeriodDeclarationEvent> WorkedPeriodicallyDeclaration
		{
			get
			{
				if (_workedPeriodicalyPeriod == null)
				{
					_workedPeriodicalyPeriod = new ObservableDeclarationEventCollection<WorkPeriodDeclarationEvent>();
				}
				else
				{
					_workedPeriodicalyPeriod.Clear();
				}

				if (IsPeriodicShowbizWorker && _currentDeclaration.WorkedPeriodically.Answer == AnswerState.YES)
				{
					foreach (var workPeriodDeclarationEvent in _currentDeclaration.WorkedPeriodically.DeclarationEvent)
					{
						_workedPeriodicalyPeriod.Add(workPeriodDeclarationEvent);
					}
				}

				return _workedPeriodicalyPeriod;
			}
		}
	    /// <summary>
	    /// Both this property and the accessibility property call one builder; the flag only
	    /// switches the label key and the final formatting.
	    /// </summary>
	    public string WorkedDeclarationText => BuildWorkedDeclarationText();

        public string WorkedDeclarationAccessibilityText => BuildWorkedDeclarationText(true);

        /// <summary>
        /// The periodic branch is checked first, so a periodic worker with a periodic YES gets the
        /// period-count text even if Worked is also YES. For accessibility, the resource key goes
        /// through `FormatKeyForAccessible` before formatting, and the formatted result goes
        /// through `FormatAccessible`.
        /// </summary>
        private string BuildWorkedDeclarationText(bool withAccessibility = false)
	    {
	        if (IsPeriodicShowbizWorker && _currentDeclaration.WorkedPeriodically.Answer == AnswerState.YES)
			{
                var workedPeriodicallyLabel = withAccessibility ? Res.AppResources.StatusUpdateSummaryWorkedPeriodicalyDeclarationLabel.FormatKeyForAccessible() : Res.AppResources.StatusUpdateSummaryWorkedPeriodicalyDeclarationLabel;
                // The placeholder receives the number of declared periods as a string.
                var workedPeriodicallyLabelResult = ParameterizedStringFormater.Format(workedPeriodicallyLabel, _currentDeclaration.WorkedPeriodically.DeclarationEvent.Count.ToString());
				return withAccessibility ? workedPeriodicallyLabelResult.FormatAccessible() : workedPeriodicallyLabelResult;
			}

			if (_currentDeclaration.Worked.Answer == AnswerState.YES)
			{
                // Read only in the Worked YES branch, where the declaration event carries the
                // hours value.
                string workedHour = _currentDeclaration.Worked.DeclarationEvent.WorkedHours.Value.TrimLeadingZeroes();

				// A null or empty salary selects the label that takes only hours; otherwise the
				// label gets both hours and salary, in that order.
				if (string.IsNullOrEmpty(_currentDeclaration.Worked.DeclarationEvent.Salary.Value))
				{
				    var workedDeclarationWithoutSalaryLabel = withAccessibility ? Res.AppResources.StatusUpdateSummaryWorkedDeclarationWithoutSalaryLabel.FormatKeyForAccessible() : Res.AppResources.StatusUpdateSummaryWorkedDeclarationWithoutSalaryLabel;
				    var workedDeclarationWithoutSalaryResult = ParameterizedStringFormater.Format(workedDeclarationWithoutSalaryLabel, workedHour);
				    return withAccessibility ? workedDeclarationWithoutSalaryResult.FormatAccessible() : workedDeclarationWithoutSalaryResult;
                }

			    string salary = _currentDeclaration.Worked.DeclarationEvent.Salary.Value.TrimLeadingZeroes();
			    var workedDeclarationWithSalaryLabel = withAccessibility ? Res.AppResources.StatusUpdateSummaryWorkedDeclarationWithSalaryLabel.FormatKeyForAccessible() : Res.AppResources.StatusUpdateSummaryWorkedDeclarationWithSalaryLabel;
			    var workedDeclarationWithSalaryResult = ParameterizedStringFormater.Format(workedDeclarationWithSalaryLabel, workedHour, salary);
			    return withAccessibility ? workedDeclarationWithSalaryResult.FormatAccessible() : workedDeclarationWithSalaryResult;
            }

			return string.Empty;
		}

		public string InternshipPeriodDeclarationText => BuildInternshipPeriodDeclarationText();

		public string InternshipPeriodDeclarationAccessibilityText => BuildInternshipPeriodDeclarationText(true);

		private string BuildInternshipPeriodDeclarationText(bool withAccessibility = false)
		{
			if (_currentDeclaration.InternshipPeriod.Answer == AnswerState.YES)
			{
                var internshipPeriodDeclaration = withAccessibility ? Res.AppResources.StatusUpdateSummaryInternshipPeriodDeclarationLabel.FormatKeyForAccessible() : Res.AppResources.StatusUpdateSummaryInternshipPeriodDeclarationLabel;
                // The start and end date values fill placeholders `{0}` and `{1}` of the resource
                // string.
                var internshipPeriodDeclarationResult = string.Format(internshipPeriodDeclaration, _currentDeclaration.InternshipPeriod.DeclarationEvent.StartDate.Value, _currentDeclaration.InternshipPeriod.DeclarationEvent.EndDate.Value);
				return withAccessibility ? internshipPeriodDeclarationResult.FormatAccessible() : internshipPeriodDeclarationResult;
			}

			return string.Empty;
		}

		public string SickLeaveDeclarationText => BuildSickLeaveDeclarationText();

		public string SickLeaveDeclarationAccessibilityText => BuildSickLeaveDeclarationText(true);

		private string BuildSickLeaveDeclarationText(bool withAccessibility = false)
		{
			if (_currentDeclaration.SickLeave.Answer == AnswerState.YES)
			{
			    var sickLeaveDeclarationLabel = withAccessibility ? Res.AppResources.StatusUpdateSummarySickLeaveDeclarationLabel.FormatKeyForAccessible() : Res.AppResources.StatusUpdateSummarySickLeaveDeclarationLabel;
				// Same two-date format as the internship text, taken from the sick leave event.
				var sickLeaveDeclarationResult = string.Format(sickLeaveDeclarationLabel, _currentDeclaration.SickLeave.DeclarationEvent.StartDate.Value, _currentDeclaration.SickLeave.DeclarationEvent.EndDate.Value);
				return withAccessibility ? sickLeaveDeclarationResult.FormatAccessible() : sickLeaveDeclarationResult;
			}

			return string.Empty;
		}

		public string DisabilityDeclarationText => BuildDisabilityDeclarationText();

		public string DisabilityDeclarationAccessibilityText => BuildDisabilityDeclarationText(true);

		private string BuildDisabilityDeclarationText(bool withAccessibility = false)
		{
			if (_currentDeclaration.Disability.Answer == AnswerState.YES)
			{
			    var disabilityLabel = withAccessibility ? Res.AppResources.StatusUpdateSummaryDisabilityDeclarationLabel.FormatKeyForAccessible() : Res.AppResources.StatusUpdateSummaryDisabilityDeclarationLabel;
				// A single date fills `{0}`.
				var disabilityResultLabel = string.Format(disabilityLabel, _currentDeclaration.Disability.DeclarationEvent.Date.Value);
				return withAccessibility ? disabilityResultLabel.FormatAccessible() : disabilityResultLabel;
			}

			return string.Empty;
		}

		public string RetirementDeclarationText => BuildRetirementDeclarationText();

		public string RetirementDeclarationAccessibilityText => BuildRetirementDeclarationText(true);

		private string BuildRetirementDeclarationText(bool withAccessibility = false)
		{
			if (_currentDeclaration.Retirement.Answer == AnswerState.YES)
			{
                var retirementDeclarationLabel = withAccessibility ? Res.AppResources.StatusUpdateSummaryRetirementDeclarationLabel.FormatKeyForAccessible() : Res.AppResources.StatusUpdateSummaryRetirementDeclarationLabel;
                // Same single-date pattern, using the retirement event date.
                var retirementDeclarationResult = string.Format(retirementDeclarationLabel, _currentDeclaration.Retirement.DeclarationEvent.Date.Value);
                return withAccessibility ? retirementDeclarationResult.FormatAccessible() : retirementDeclarationResult;
			}

			return string.Empty;
		}

		public string MaternityLeaveDeclarationText => BuildMaternityLeaveDeclarationText();

		public string MaternityLeaveDeclarationAccessibilityText => BuildMaternityLeaveDeclarationText(true);

		private string BuildMaternityLeaveDeclarationText(bool withAccessibility = false)
		{
			// The text is built only for female users. `Init` also hides the `MaternityLeave` view
			// for other users, so the answer label is never visible for them.
			if (IsAFemale)
			{
				if (_currentDeclaration.MaternityLeave.Answer == AnswerState.YES)
				{
				    var maternityLeaveDeclarationLabel = withAccessibility ? Res.AppResources.StatusUpdateSummaryMaternityLeaveDeclarationLabel.FormatKeyForAccessible() : Res.AppResources.StatusUpdateSummaryMaternityLeaveDeclarationLabel;
				    var maternityLeaveDeclarationResult = string.Format(maternityLeaveDeclarationLabel, _currentDeclaration.MaternityLeave.DeclarationEvent.Date.Value);
				    return withAccessibility ? maternityLeaveDeclarationResult.FormatAccessible() : maternityLeaveDeclarationResult;
				}
			}

			return string.Empty;
		}

		public string LookingForAJobDeclarationText => BuildLookingForAJobDeclarationText();

		public string LookingForAJobDeclarationAccessibilityText => BuildLookingForAJobDeclarationText(true);

		private string BuildLookingForAJobDeclarationText(bool withAccessibility = false)
		{
			// Detail text exists only for a NO answer, formatted with the date and the reason. A
			// forced `NOT_ANSWERED` shows the Yes label with no detail text.
			if (_currentDeclaration.LookingForAJob.Answer == AnswerState.NO)
			{
                var lookingForAJobDeclarationLabel = withAccessibility ? Res.AppResources.StatusUpdateSummaryLookingForAJobDeclarationLabel.FormatKeyForAccessible() : Res.AppResources.StatusUpdateSummaryLookingForAJobDeclarationLabel;
                var lookingForAJobDeclarationResult = string.Format(lookingForAJobDeclarationLabel, _currentDeclaration.LookingForAJob.DeclarationEvent.Date.Value, _currentDeclaration.LookingForAJob.DeclarationEvent.Reason.Value);
                return withAccessibility ? lookingForAJobDeclarationResult.FormatAccessible() : lookingForAJobDeclarationResult;
            }

			return string.Empty;
		}

		public bool IsPeriodicShowbizWorker => Session.CurrentUser.UserInfo.IsPeriodicShowbizWorker;

		public bool IsAFemale => Session.CurrentUser.UserInfo.IsAFemale();

		/// <summary>
		/// Only the internship and looking-for-a-job statements hide themselves when unanswered.
		/// Sick leave, disability and retirement keep their default visibility and show empty
		/// strings instead.
		/// </summary>
		public bool IsVisibleInternshipPeriodStatement => _currentDeclaration.InternshipPeriod.Answer != AnswerState.NOT_ANSWERED;

		public bool IsVisibleLookingForAJobStatement => _forceLookingForAJob || _currentDeclaration.LookingForAJob.Answer != AnswerState.NOT_ANSWERED;

		/// <summary>
		/// `InitializeComponent` creates the named child views used below, so it must run before
		/// anything touches them.
		/// </summary>
		public StatusUpdateSummaryContent()
		{
			InitializeComponent();

			WorkedDeclarationLayout.Padding = new Thickness(UIConstants.OnePixel);
		}

		/// <summary>
		/// The fields must be assigned before any property read below, because every getter depends
		/// on them. The answer and text of each statement are computed once here; later changes to
		/// the declaration are not reflected until `Init` is called again.
		/// </summary>
		public void Init(ISessionManager session, IUserStatusDeclaration currentDeclaration, bool forceLookingForAJob = false)
		{
		    Session = session;
		    _currentDeclaration = currentDeclaration;
		    _forceLookingForAJob = forceLookingForAJob;

		    WorkedDeclaration.DeclarationAnswerText = WorkedDeclarationAnswer;
		    WorkedDeclaration.DeclarationText = WorkedDeclarationText;
		    WorkedDeclaration.DeclarationAccessibilityText = WorkedDeclarationAccessibilityText;
		    // `PeriodList` receives the shared collection instance. Later reads of
		    // `WorkedPeriodicallyDeclaration` in `InitWorkPeriod` clear and refill that same list.
		    PeriodList.WorkPeriodDeclarationList = WorkedPeriodicallyDeclaration;

            InternshipPeriod.IsVisible = IsVisibleInternshipPeriodStatement;
		    InternshipPeriod.DeclarationAnswerText = InternshipPeriodDeclarationAnswer;
		    InternshipPeriod.DeclarationText = InternshipPeriodDeclarationText;
		    InternshipPeriod.DeclarationAccessibilityText = InternshipPeriodDeclarationAccessibilityText;

		    SickLeave.DeclarationAnswerText = SickLeaveDeclarationAnswer;
		    SickLeave.DeclarationText = SickLeaveDeclarationText;
		    SickLeave.DeclarationAccessibilityText = SickLeaveDeclarationAccessibilityText;
		    Disability.DeclarationAnswerText = DisabilityDeclarationAnswer;
		    Disability.DeclarationText = DisabilityDeclarationText;
		    Disability.DeclarationAccessibilityText = DisabilityDeclarationAccessibilityText;
		    Retirement.DeclarationAnswerText = RetirementDeclarationAnswer;
		    Retirement.DeclarationText = RetirementDeclarationText;
		    Retirement.DeclarationAccessibilityText = RetirementDeclarationAccessibilityText;

		    MaternityLeave.IsVisible = IsAFemale;
		    MaternityLeave.DeclarationAnswerText = MaternityLeaveDeclarationAnswer;
		    MaternityLeave.DeclarationText = MaternityLeaveDeclarationText;
		    MaternityLeave.DeclarationAccessibilityText = MaternityLeaveDeclarationAccessibilityText;

		    LookingForAJob.IsVisible = IsVisibleLookingForAJobStatement;
		    LookingForAJob.DeclarationAnswerText = LookingForAJobDeclarationAnswer;
		    LookingForAJob.DeclarationText = LookingForAJobDeclarationText;
		    LookingForAJob.DeclarationAccessibilityText = LookingForAJobDeclarationAccessibilityText;

		    // Runs last because it reads the period collection and `_currentDeclaration`, both set
		    // above.
		    InitWorkPeriod();
		}

		private void InitWorkPeriod()
		{
			// Toggles the list with an animation. Progress is mapped so the arrow rotates from 0
			// to 180 while collapsing and from 180 to 0 while expanding, which matches the end
			// values set in `HandleOnExpandableViewAnimationFinished`.
			ShowPeriodButton.TouchUpCommand = new ExclusiveCommand(() =>
			{
				if (PeriodList.ExpandableView.IsExpanded)
				{
					PeriodList.ExpandableView.AnimatedCollapse(new PeAnimation(completionRate => HandleOnPeriodListAnimationCompleting(completionRate)),
															   HandleOnExpandableViewAnimationFinished);
				}
				else
				{
					PeriodList.ExpandableView.AnimatedExpand(new PeAnimation(completionRate => HandleOnPeriodListAnimationCompleting(1 - completionRate)),
															 HandleOnExpandableViewAnimationFinished);

					// The separator appears as soon as expansion starts. On collapse it stays
					// until the finished handler hides it.
					Separator.IsVisible = true;
				}

				// The label is chosen from `IsExpanded` as read right after starting the
				// animation. When that reads false, the Hide text is used, which is the text
				// matching the list being opened.
				string showWorkPeriodText = !PeriodList.ExpandableView.IsExpanded ? Res.AppResources.StatusUpdateSummaryHideWorkPeriodText : Res.AppResources.StatusUpdateSummaryShowWorkPeriodText;
				ShowPeriodText.Text = string.Format(showWorkPeriodText, _currentDeclaration.WorkedPeriodically.DeclarationEvent.Count.ToString());
				UpdateShowPeriodAccessibilityText();
			}, "default");

			string labelId;
			// Starting state, with examples. `WorkPeriodVisible` true and 3 periods expands the
			// list. `WorkPeriodVisible` false and 1 period also expands it. Any case with 0
			// periods collapses it, and `WorkPeriodVisible` false with 3 periods collapses it.
			if (WorkPeriodVisible || WorkedPeriodicallyDeclaration.Count == 1)
			{
				if (WorkedPeriodicallyDeclaration.Count != 0)
				{
					PeriodList.ExpandableView.Expand();
					labelId = Res.AppResources.StatusUpdateSummaryHideWorkPeriodText;
				}
				else
				{
					PeriodList.ExpandableView.Collapse();
					labelId = Res.AppResources.StatusUpdateSummaryShowWorkPeriodText;
				}
			}
			else
			{
				PeriodList.ExpandableView.Collapse();
				labelId = Res.AppResources.StatusUpdateSummaryShowWorkPeriodText;
			}

			// The toggle appears only for two or more periods. A single period is shown expanded
			// with no button.
			ShowPeriod.IsVisible = WorkedPeriodicallyDeclaration.Count > 1;
			if (!PeriodList.ExpandableView.IsExpanded)
			{
				// The arrow turns 180 degrees from its current rotation. If it started at 0, the
				// collapsed state ends at 180, the same value the animation handlers use for
				// collapsed.
				ShowPeriodArrow.Rotation += 180;
			}

			// The period count fills `{0}` of the chosen show or hide text.
			ShowPeriodText.Text = string.Format(labelId, _currentDeclaration.WorkedPeriodically.DeclarationEvent.Count.ToString());
			UpdateShowPeriodAccessibilityText();

			Separator.IsVisible = PeriodList.ExpandableView.IsExpanded;
		}

		private void UpdateShowPeriodAccessibilityText()
		{
			// The accessibility name is derived from the visible text, so this must be called
			// after every change to `ShowPeriodText.Text`.
			ShowPeriodButton.AccessibilityName = ShowPeriodText.Text.FormatAccessible();
		}

		private void HandleOnPeriodListAnimationCompleting(double completionRate)
		{
			// Completion rate runs from 0 to 1, giving 0 to 180 degrees. For example, a rate of
			// 0.5 gives 90.
			ShowPeriodArrow.Rotation = 180 * completionRate;
		}

		private void HandleOnExpandableViewAnimationFinished()
		{
			// This handler runs only after the animated toggle, not after the direct `Expand` and
			// `Collapse` calls in `InitWorkPeriod`. As a result, subscribers hear about user
			// toggles only.
			Separator.IsVisible = PeriodList.ExpandableView.IsExpanded;
			ShowPeriodArrow.Rotation = PeriodList.ExpandableView.IsExpanded ? 0 : 180;
			// The event arguments carry the final expanded state after the animation.
			PeriodVisibilityChanged.Invoke(this, new StatusUpdatePeriodVisibilityEventArgs(PeriodList.ExpandableView.IsExpanded));
		}
	}
}
