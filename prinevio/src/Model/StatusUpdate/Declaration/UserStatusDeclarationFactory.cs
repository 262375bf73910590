/*
 * Builds a user's status declaration, optionally pre-filled from stored monthly case data.
 * CreateFrom first picks the expiry date and creates the declaration. When data is present, it
 * fills each section in turn and then calls SaveState, so the loaded values become the saved
 * state. Each Load method follows the same pattern: a field counts as filled when its date is not
 * DateTime.MinValue, or its number is not zero. A filled field writes the values, sets IsModified
 * and sets the Answer to YES or NO, with exceptions noted on each method. Periodic showbiz workers
 * get one work-period event per stored period instead of the plain Worked answer.
 */
using prinevio.Sources.Model.StatusUpdate.Data;
using prinevio.Sources.Model.StatusUpdate.Declaration.Events;
using prinevio.Sources.Model.StatusUpdate.Declaration.Statements;
using prinevio.Sources.Model.User;
using prinevio.Sources.Model.StatusUpdate.Utils;

namespace prinevio.Sources.Model.StatusUpdate.Declaration
{
    public class UserStatusDeclarationFactory : IUserStatusDeclarationFactory
    {
        /// <summary>
        /// The expiry date from the user's status is replaced only by a dsmExpiryDate strictly
        /// between DateTime.MinValue and DateTime.MaxValue. The default value equals MinValue and
        /// so is ignored. Without data, the declaration is returned without SaveState.
        /// </summary>
        public IUserStatusDeclaration CreateFrom(IPeUser user, StatusUpdateMonthlyCaseDeclarationData data = null, System.DateTime dsmExpiryDate = default(System.DateTime))
        {
            var expiryDate = user.StatusInfo.ExpiryDate;
            if (dsmExpiryDate != default(System.DateTime) && dsmExpiryDate > System.DateTime.MinValue && dsmExpiryDate < System.DateTime.MaxValue)
            {
                expiryDate = dsmExpiryDate;
            }
            IUserStatusDeclaration declaration = new UserStatusDeclaration(expiryDate);

            if (data != null)
            {
                LoadInternshipPeriod(data, declaration, user.UserInfo.IndemnifyCategory);
                LoadSickLeave(data, declaration);
                LoadMaternityLeave(data, declaration, user.UserInfo.IsAFemale());
                LoadRetirement(data, declaration);
                LoadDisability(data, declaration);
                LoadLookingForAJobAndTraining(data, declaration);
                LoadWorked(data, declaration, user.UserInfo.IsPeriodicShowbizWorker);

                declaration.SaveState();
            }

            return declaration;

        }

        /// <summary>
        /// Periodic showbiz workers return early, so their Worked statement is left untouched.
        /// Otherwise a zero value leaves its field as it is. For example, 0 hours with a salary of
        /// 1500 sets only Salary to "1500" and answers YES.
        /// </summary>
        private void LoadWorked(StatusUpdateMonthlyCaseDeclarationData data, IUserStatusDeclaration decl, bool isPeriodicShowbizWorker)
        {
            if (isPeriodicShowbizWorker)
            {
                LoadShowbizWorkerPeriods(decl, data.ISWorkedPeriod);
                return;
            }
            if (data.WorkedHours != 0)
            {
                decl.Worked.DeclarationEvent.WorkedHours.Value = data.WorkedHours.ToString();
            }

            if (data.Salary != 0)
            {
                decl.Worked.DeclarationEvent.Salary.Value = data.Salary.ToString();
            }

            var hasAnswered = data.WorkedHours != 0 || data.Salary != 0;

            decl.Worked.DeclarationEvent.IsModified = hasAnswered;
            decl.Worked.Answer = ConvertBooleanToAnswerState(hasAnswered);
        }

        /// <summary>
        /// A filled end date stores the date and takes the reason by indexing ReasonList with the
        /// stored reason value. It then sets LookingForAJob to NO. Without an end date,
        /// LookingForAJob.Answer is left unchanged, while Training is set back to NOT_ANSWERED.
        /// </summary>
        private void LoadLookingForAJobAndTraining(StatusUpdateMonthlyCaseDeclarationData data, IUserStatusDeclaration decl)
        {
            var date = data.LookingForAJobEnd;
            var hasAnswered = IsDateFilled(date);

            if (hasAnswered)
            {
                decl.LookingForAJob.DeclarationEvent.Date.Value = date;
                decl.LookingForAJob.DeclarationEvent.Reason.Value = StopLookingForAJobReasonHelper.ReasonList[data.LookingForAJobEndReason];
                // Because if we choose a end date of job search, we are not anymore in the situation where we looked for a job.
                decl.LookingForAJob.Answer = AnswerState.NO;
            }

            decl.LookingForAJob.DeclarationEvent.IsModified = hasAnswered;

            if (hasAnswered)
            {
                // Because if we choose a end date of job search, we are not anymore in the situation where we looked for a job because of training.
                decl.Training.Answer = AnswerState.NO;
            }
            else
            {
                decl.Training.Answer = AnswerState.NOT_ANSWERED;
            }
        }

        /// <summary>
        /// The answer is YES exactly when a disability start date is stored, and NO otherwise.
        /// </summary>
        private void LoadDisability(StatusUpdateMonthlyCaseDeclarationData data, IUserStatusDeclaration decl)
        {
            var date = data.DisabilityStart;
            var hasAnswered = IsDateFilled(date);

            if (hasAnswered)
            {
                decl.Disability.DeclarationEvent.Date.Value = date;
            }

            decl.Disability.DeclarationEvent.IsModified = hasAnswered;
            decl.Disability.Answer = ConvertBooleanToAnswerState(hasAnswered);
        }

        private void LoadRetirement(StatusUpdateMonthlyCaseDeclarationData data, IUserStatusDeclaration decl)
        {
            var date = data.RetirementStart;
            var hasAnswered = IsDateFilled(date);

            if (hasAnswered)
            {
                decl.Retirement.DeclarationEvent.Date.Value = date;
            }

            decl.Retirement.DeclarationEvent.IsModified = hasAnswered;
            decl.Retirement.Answer = ConvertBooleanToAnswerState(hasAnswered);
        }

		/// <summary>
		/// For users who are not female and have no stored date, neither IsModified nor Answer is
		/// touched. The statement then keeps its constructed state.
		/// </summary>
		private void LoadMaternityLeave(StatusUpdateMonthlyCaseDeclarationData data, IUserStatusDeclaration decl, bool isAFemale)
		{
			var date = data.MaternityLeaveStart;
			var hasAnswered = IsDateFilled(date);

			if (hasAnswered)
            {
                decl.MaternityLeave.DeclarationEvent.Date.Value = date;
            }

            if (isAFemale || hasAnswered)
            {
                decl.MaternityLeave.DeclarationEvent.IsModified = hasAnswered;
                decl.MaternityLeave.Answer = ConvertBooleanToAnswerState(hasAnswered);
            }
		}

		/// <summary>
		/// Both dates are required. A stored start without an end counts as not answered, so the
		/// answer is NO and no dates are copied.
		/// </summary>
		private void LoadSickLeave(StatusUpdateMonthlyCaseDeclarationData data, IUserStatusDeclaration decl)
		{
			var date = data.SickLeaveStart;
			var endDate = data.SickLeaveEnd;
			var hasAnswered = IsDateFilled(date) && IsDateFilled(endDate);

			if (hasAnswered)
            {
                decl.SickLeave.DeclarationEvent.StartDate.Value = date;
                decl.SickLeave.DeclarationEvent.EndDate.Value = endDate;
            }

            decl.SickLeave.DeclarationEvent.IsModified = hasAnswered;
            decl.SickLeave.Answer = ConvertBooleanToAnswerState(hasAnswered);
		}

		/// <summary>
		/// Without stored dates, categories 4 and 5 keep the existing answer, while other
		/// categories get NO. IsModified is set in every case.
		/// </summary>
		private void LoadInternshipPeriod(StatusUpdateMonthlyCaseDeclarationData data, IUserStatusDeclaration decl, int indemnifyCategory)
		{
			var internshipStart = data.InternshipStart;
			var internshipEnd = data.InternshipEnd;
			var internshipAnswer = IsDateFilled(internshipStart) && IsDateFilled(internshipEnd);

			if (internshipAnswer)
            {
                decl.InternshipPeriod.DeclarationEvent.StartDate.Value = internshipStart;
                decl.InternshipPeriod.DeclarationEvent.EndDate.Value = internshipEnd;
            }

            decl.InternshipPeriod.DeclarationEvent.IsModified = internshipAnswer;
            if (internshipAnswer || (indemnifyCategory != 4 && indemnifyCategory != 5))
            {
                decl.InternshipPeriod.Answer = ConvertBooleanToAnswerState(internshipAnswer);
            }
		}

        /// <summary>
        /// IsModified is combined with |=, so an earlier true value survives an empty list. The
        /// days of each stored period are placed in the declaration's start month. For example,
        /// Start 5 and End 12 become days 5 and 12 of that month, and a day past the month's end
        /// makes the DateTime constructor throw ArgumentOutOfRangeException.
        /// </summary>
        private void LoadShowbizWorkerPeriods(IUserStatusDeclaration decl, System.Collections.Generic.ICollection<StatusUpdateISPeriodData> iSWorkedPeriod)
        {
            var hasPeriods = iSWorkedPeriod != null && iSWorkedPeriod.Count > 0;
            decl.WorkedPeriodically.DeclarationEvent.IsModified |= hasPeriods;
            decl.WorkedPeriodically.Answer = ConvertBooleanToAnswerState(hasPeriods);
			var monthStart = decl.DeclarationPeriodStartDate;

			if (iSWorkedPeriod != null)
			{
				foreach (var workedPeriod in iSWorkedPeriod)
				{
					var we = new WorkPeriodDeclarationEvent();
					we.CachetCount.Value = this.ConvertToStringIfNotZero(workedPeriod.CachetNumber);
					we.Employer.Value = workedPeriod.Employer;
					we.StartDate.Value = new System.DateTime(monthStart.Year, monthStart.Month, workedPeriod.Start);
					we.EndDate.Value = new System.DateTime(monthStart.Year, monthStart.Month, workedPeriod.End);
					// The stored salary is divided by 100, so 12345 becomes 123.45. The float is
					// turned into text with the current culture's decimal separator.
					we.Salary.Value = this.ConvertToCents(workedPeriod.Salary).ToString();
					we.WorkTimeHours.Value = this.ConvertToStringIfNotZero(workedPeriod.WorkedHours);
					// Each new event gets the declaration's period bounds.
					we.DeclarationPeriodStartDate = decl.DeclarationPeriodStartDate;
					we.DeclarationPeriodEndDate = decl.DeclarationPeriodEndDate;
					decl.WorkedPeriodically.DeclarationEvent.Add(we);
				}
			}
		}

        /// <summary>
        /// Maps zero to an empty string so an unset count or hours value leaves the field blank
        /// rather than showing 0.
        /// </summary>
        private string ConvertToStringIfNotZero(int value)
        {
            if (value == 0)
            {
                return "";
            }
            return value.ToString();
        }

        private float ConvertToCents(int salary)
        {
            return salary / 100.0f;
        }

        /// <summary>
        /// DateTime.MinValue is the marker for a date that was not stored.
        /// </summary>
        private bool IsDateFilled(System.DateTime internshipStart)
        {
            return internshipStart != System.DateTime.MinValue;
        }

        /// <summary>
        /// Never returns NOT_ANSWERED. Callers that must keep a statement unanswered skip this call
        /// instead.
        /// </summary>
        private AnswerState ConvertBooleanToAnswerState(bool isPeriodFilled)
        {
            return isPeriodFilled ? AnswerState.YES : AnswerState.NO;
        }
    }
}
