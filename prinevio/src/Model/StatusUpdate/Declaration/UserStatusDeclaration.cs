/*
 * Holds one month's status declaration as nine question statements. Each statement gets its
 * localized question, detail text, help label and help title, plus a declaration event. The
 * constructor derives the start date from the end date and pushes both period bounds into most
 * events before loading their defaults. Clone, CopyFrom, SaveState and RestoreState let a caller
 * take a snapshot of the answers and roll back to it, or to a fresh blank declaration if no
 * snapshot was taken. The extension class lists the statements or their events in a fixed order
 * and tests whether nothing has been answered.
 */
#region

using System;
using System.Linq;
using prinevio.Sources.Model.Extensions;
using prinevio.Sources.Model.Form;
using prinevio.Sources.Model.StatusUpdate.Declaration.Events;
using prinevio.Sources.Model.StatusUpdate.Declaration.Statements;
using prinevio.Sources.Res;

#endregion

namespace prinevio.Sources.Model.StatusUpdate.Declaration
{
    public class UserStatusDeclaration : IUserStatusDeclaration, Form.Fields.ICloneable
    {
        /// <summary>
        /// Snapshot made by SaveState. It stays null until SaveState is first called, and in that
        /// case RestoreState falls back to a blank declaration.
        /// </summary>
        private IUserStatusDeclaration _savedUserStatusDeclaration;
        public IStatusStatement<TrainingDeclarationEvent> Training { get; set; }

        public IStatusStatement<ObservableDeclarationEventCollection<WorkPeriodDeclarationEvent>> WorkedPeriodically { get; set; }

        public IStatusStatement<WorkDeclarationEvent> Worked { get; set; }

        public IStatusStatement<TimePeriodDeclarationEvent> InternshipPeriod { get; set; }

        public IStatusStatement<TimePeriodDeclarationEvent> SickLeave { get; set; }

        public IStatusStatement<DateDeclarationEvent> Disability { get; set; }

        public IStatusStatement<DateDeclarationEvent> Retirement { get; set; }

        public IStatusStatement<DateDeclarationEvent> MaternityLeave { get; set; }

        public IStatusStatement<DateAndReasonDeclarationEvent> LookingForAJob { get; set; }


        public DateTime DeclarationPeriodStartDate { get; set; }
        public DateTime DeclarationPeriodEndDate { get; set; }

        public UserStatusDeclaration(DateTime declarationPeriodEndDate)
        {
            DeclarationPeriodEndDate = declarationPeriodEndDate;

            // The start date keeps the end date's year and month, uses day 1 and drops the time of
            // day. For example, an end date on day 20 of a month gives day 1 of that same month.
            DeclarationPeriodStartDate = new DateTime(DeclarationPeriodEndDate.Year, DeclarationPeriodEndDate.Month, 1);

            // WorkedPeriodically's event is a collection of work periods, and this constructor
            // gives it no period bounds and no defaults.
            WorkedPeriodically = new StatusStatement<ObservableDeclarationEventCollection<WorkPeriodDeclarationEvent>>(
                                                                                AppResources.StatusUpdateWorkedPeriodicalyQuestionLabel,
                                                                                AppResources.StatusUpdateDetailWorkedPeriodicalyQuestionLabel,
                                                                                AppResources.PopupHelpStatusUpdateWorkedPeriodicalyQuestionLabel,
                                                                                AppResources.PopupHelpStatusUpdateWorkedPeriodicalyQuestionTitle,
                                                                                this);

            Worked = new StatusStatement<WorkDeclarationEvent>(
                                                               AppResources.StatusUpdateWorkedQuestionLabel,
                                                               AppResources.StatusUpdateDetailWorkedQuestionLabel,
                                                               AppResources.PopupHelpStatusUpdateWorkedQuestionLabel,
                                                               AppResources.PopupHelpStatusUpdateWorkedQuestionTitle,
                                                               this);

            // The Worked event gets only an expiry date equal to the period end, not the start and
            // end bounds the other events receive.
            Worked.DeclarationEvent.ExpiryDate = DeclarationPeriodEndDate;

            MaternityLeave = new StatusStatement<DateDeclarationEvent>(
                                                                       AppResources.StatusUpdateMaternityLeaveQuestionLabel,
                                                                       AppResources.StatusUpdateDetailMaternityLeaveQuestionLabel,
                                                                       AppResources.PopupHelpStatusUpdateMaternityLeaveQuestionLabel,
                                                                       AppResources.PopupHelpStatusUpdateMaternityLeaveQuestionTitle,
                                                                       this);

            // Bounds are assigned before LoadDefaultValues is called. Keep that order when adding
            // or changing a statement, so the defaults are loaded with the bounds already in
            // place.
            MaternityLeave.DeclarationEvent.DeclarationPeriodEndDate = DeclarationPeriodEndDate;
            MaternityLeave.DeclarationEvent.DeclarationPeriodStartDate = DeclarationPeriodStartDate;
            MaternityLeave.DeclarationEvent.LoadDefaultValues();

            InternshipPeriod = new StatusStatement<TimePeriodDeclarationEvent>(
                                                                               AppResources.StatusUpdateInternshipPeriodQuestionLabel,
                                                                               AppResources.StatusUpdateDetailInternshipPeriodQuestionLabel,
                                                                               AppResources.PopupHelpStatusUpdateInternshipPeriodQuestionLabel,
                                                                               AppResources.PopupHelpStatusUpdateInternshipPeriodQuestionTitle,
                                                                               this);

            InternshipPeriod.DeclarationEvent.DeclarationPeriodEndDate = DeclarationPeriodEndDate;
            InternshipPeriod.DeclarationEvent.DeclarationPeriodStartDate = DeclarationPeriodStartDate;

            // End-date check for the internship. With a valid start date, the end date must lie
            // between that start and three years after it. For example, a start on day 10 of a
            // month allows ends up to day 10 of the same month three years later.
            InternshipPeriod.DeclarationEvent.EndDateValidateDelegate = (e, f) => 
                {
                    if (e.StartDate.IsValid)
                    {
                        f.ValidateDate(e.StartDate.Value,
                                       e.StartDate.Value.AddYears(3),
                                       AppResources.StatusUpdateTimePeriodDetailErrorEndDateMessage, true);
                    }
                    else
                    {
                        
                        // Without a valid start date, the range runs from the period start to
                        // three years after the period end, which is wider than the range in the
                        // first branch.
                        f.ValidateDate(e.DeclarationPeriodStartDate,
                                       e.DeclarationPeriodEndDate.AddYears(3),
                                       AppResources.StatusUpdateTimePeriodDetailErrorEndDateMessage, true);
                    }
                };
            // Defaults are loaded only after the validation delegate is attached, so the delegate
            // is in place before any default values are set.
            InternshipPeriod.DeclarationEvent.LoadDefaultValues();

            SickLeave = new StatusStatement<TimePeriodDeclarationEvent>(
                                                                        AppResources.StatusUpdateSickLeaveQuestionLabel,
                                                                        AppResources.StatusUpdateDetailSickLeaveQuestionLabel,
                                                                        AppResources.PopupHelpStatusUpdateSickLeaveQuestionLabel,
                                                                        AppResources.PopupHelpStatusUpdateSickLeaveQuestionTitle,
                                                                        this);

            SickLeave.DeclarationEvent.DeclarationPeriodEndDate = DeclarationPeriodEndDate;
            SickLeave.DeclarationEvent.DeclarationPeriodStartDate = DeclarationPeriodStartDate;
            SickLeave.DeclarationEvent.LoadDefaultValues();

            Disability = new StatusStatement<DateDeclarationEvent>(
                                                                   AppResources.StatusUpdateDisabilityQuestionLabel,
                                                                   AppResources.StatusUpdateDetailDisabilityQuestionLabel,
                                                                   AppResources.PopupHelpStatusUpdateDisabilityQuestionLabel,
                                                                   AppResources.PopupHelpStatusUpdateDisabilityQuestionTitle,
                                                                   this);

            Disability.DeclarationEvent.DeclarationPeriodEndDate = DeclarationPeriodEndDate;
            Disability.DeclarationEvent.DeclarationPeriodStartDate = DeclarationPeriodStartDate;
            Disability.DeclarationEvent.LoadDefaultValues();

            Retirement = new StatusStatement<DateDeclarationEvent>(
                                                                   AppResources.StatusUpdateRetirementQuestionLabel,
                                                                   AppResources.StatusUpdateDetailRetirementQuestionLabel,
                                                                   AppResources.PopupHelpStatusUpdateRetirementQuestionLabel,
                                                                   AppResources.PopupHelpStatusUpdateRetirementQuestionTitle,
                                                                   this);

            Retirement.DeclarationEvent.DeclarationPeriodEndDate = DeclarationPeriodEndDate;
            Retirement.DeclarationEvent.DeclarationPeriodStartDate = DeclarationPeriodStartDate;
            Retirement.DeclarationEvent.LoadDefaultValues();

            LookingForAJob = new StatusStatement<DateAndReasonDeclarationEvent>(
                                                                                AppResources.StatusUpdateLookingForAJobQuestionLabel,
                                                                                AppResources.StatusUpdateDetailLookingForAJobQuestionLabel,
                                                                                AppResources.PopupHelpStatusUpdateLookingForAJobQuestionLabel,
                                                                                AppResources.PopupHelpStatusUpdateLookingForAJobQuestionTitle,
                                                                                this);

            LookingForAJob.DeclarationEvent.DeclarationPeriodEndDate = DeclarationPeriodEndDate;
            LookingForAJob.DeclarationEvent.DeclarationPeriodStartDate = DeclarationPeriodStartDate;
            LookingForAJob.DeclarationEvent.LoadDefaultValues();

            // Training gets only its question label. Its detail and help texts are empty strings,
            // and its event gets no period bounds and no defaults.
            Training = new StatusStatement<TrainingDeclarationEvent>(
                                                                     AppResources.StatusUpdateTrainingQuestionLabel,
                                                                     string.Empty,
                                                                     string.Empty,
                                                                     string.Empty,
                                                                     this);
        }
        
        /// <summary>
        /// Builds a fresh declaration for the same end date, so the start date and the event bounds
        /// are rebuilt by the constructor. It then copies each statement's content across through
        /// that statement's own CopyFrom. The saved snapshot is not carried over. The return type
        /// is object, so callers must cast it, as SaveState does.
        /// </summary>
        public object Clone()
        {
            IUserStatusDeclaration clonedStatement = new UserStatusDeclaration(DeclarationPeriodEndDate);
            clonedStatement.Disability.CopyFrom(Disability);
            clonedStatement.InternshipPeriod.CopyFrom(InternshipPeriod);
            clonedStatement.LookingForAJob.CopyFrom(LookingForAJob);
            clonedStatement.MaternityLeave.CopyFrom(MaternityLeave);
            clonedStatement.Retirement.CopyFrom(Retirement);
            clonedStatement.SickLeave.CopyFrom(SickLeave);
            clonedStatement.Training.CopyFrom(Training);
            clonedStatement.Worked.CopyFrom(Worked);
            clonedStatement.WorkedPeriodically.CopyFrom(WorkedPeriodically);
            return clonedStatement;
        }

        /// <summary>
        /// A null argument leaves this declaration unchanged. The two dates are copied first, but
        /// this method does not reassign the events' own period bounds; any carried data comes from
        /// each statement's CopyFrom.
        /// </summary>
        public void CopyFrom(IUserStatusDeclaration userDeclaration)
        {
            if (userDeclaration != null)
            {
                DeclarationPeriodEndDate = userDeclaration.DeclarationPeriodEndDate;
                DeclarationPeriodStartDate = userDeclaration.DeclarationPeriodStartDate;
              
                Disability.CopyFrom(userDeclaration.Disability);
                InternshipPeriod.CopyFrom(userDeclaration.InternshipPeriod);
                LookingForAJob.CopyFrom(userDeclaration.LookingForAJob);
                MaternityLeave.CopyFrom(userDeclaration.MaternityLeave);
                Retirement.CopyFrom(userDeclaration.Retirement);
                SickLeave.CopyFrom(userDeclaration.SickLeave);
                Training.CopyFrom(userDeclaration.Training);
                Worked.CopyFrom(userDeclaration.Worked);
                WorkedPeriodically.CopyFrom(userDeclaration.WorkedPeriodically);
            }
        }

        public void SaveState()
        {
            // Each call replaces the previous snapshot, so RestoreState can only roll back to the
            // latest SaveState.
            this._savedUserStatusDeclaration = (IUserStatusDeclaration)Clone();
        }

        /// <summary>
        /// Returns the snapshot object itself, not a copy. Changes made through it alter what
        /// RestoreState later copies back.
        /// </summary>
        public IUserStatusDeclaration SavedUserStatusDeclaration => this._savedUserStatusDeclaration;

        public void RestoreState()
        {
            // Values are copied into this instance rather than the instance being replaced, so
            // references that views already hold to its statements remain in use.
            if (this._savedUserStatusDeclaration != null)
            {
                CopyFrom(this._savedUserStatusDeclaration);
            }
            else
            {
                // With no snapshot, this resets to a blank declaration for the current end date.
                // The start date is recalculated from the end date's month, so a start date that
                // was set separately is overwritten.
                CopyFrom(new UserStatusDeclaration(this.DeclarationPeriodEndDate));
            }
        }
    }

    public static class UserStatusDeclarationExtensions
    {
        /// <summary>
        /// Fixed order: Training first, then both work statements, the period and date statements,
        /// and LookingForAJob last. Both work statements are returned whatever the user type.
        /// </summary>
        public static System.Collections.Generic.IEnumerable<IStatusStatement> Statements(this IUserStatusDeclaration declaration)
        {
            var retour = new System.Collections.Generic.List<IStatusStatement>();
            retour.Add(declaration.Training);
            retour.Add(declaration.WorkedPeriodically);   
            retour.Add(declaration.Worked); 
            retour.Add(declaration.InternshipPeriod);
            retour.Add(declaration.SickLeave);
            retour.Add(declaration.Disability);
            retour.Add(declaration.Retirement);
            retour.Add(declaration.MaternityLeave);
            retour.Add(declaration.LookingForAJob);
            return retour;
        }

        /// <summary>
        /// The null-conditional access turns a missing statement into a null entry instead of
        /// throwing, so the list always has nine entries.
        /// </summary>
        public static System.Collections.Generic.IEnumerable<IFormModel> StatementsDeclarationEvents (this IUserStatusDeclaration declaration)
        {
            var retour = new System.Collections.Generic.List<IFormModel>();
            retour.Add(declaration.Training?.DeclarationEvent);
            retour.Add(declaration.WorkedPeriodically?.DeclarationEvent);   
            retour.Add(declaration.Worked?.DeclarationEvent); 
            retour.Add(declaration.InternshipPeriod?.DeclarationEvent);
            retour.Add(declaration.SickLeave?.DeclarationEvent);
            retour.Add(declaration.Disability?.DeclarationEvent);
            retour.Add(declaration.Retirement?.DeclarationEvent);
            retour.Add(declaration.MaternityLeave?.DeclarationEvent);
            retour.Add(declaration.LookingForAJob?.DeclarationEvent);
            return retour;
        }

        public static bool IsEmpty(this IUserStatusDeclaration declaration)
        {
            // A null declaration counts as not empty, so callers cannot use false here to mean
            // that something was answered.
            if (declaration == null)
            {
                return false;
            }

            // True only when all nine statements, including both work statements and Training, are
            // NOT_ANSWERED. A null statement in the list would throw here.
            return declaration.Statements().All(x => x.Answer == AnswerState.NOT_ANSWERED);
        }
    }
}
