/*
 * Models a monthly status declaration as ten question statements. Each statement wraps a
 * declaration event that the constructor sets up with the declaration period, and most also load
 * their default values. The period end date is passed in, and the start date is derived from it as
 * the first day of the same month. Work periods that are added later are given the same period
 * through a collection-changed handler. Clone and CopyFrom duplicate every statement, and
 * SaveState and RestoreState use them to keep one snapshot and roll back to it.
 */
using System;
using Xamarin.Forms;
using System.Collections.Specialized;
using prinevio.Sources.Model.Form.Fields;
using prinevio.Sources.Model.Extensions;
using prinevio.Sources.Model.StatusUpdate.Declaration.Events;
using prinevio.Sources.Model.StatusUpdate.Declaration.Statements;
using prinevio.Sources.Res;
using NormeZo.Database.Abstractions;

namespace prinevio.Sources.Model.StatusUpdate.Declaration.Impl
{
    /// <summary>
    /// The fully qualified ICloneable refers to the application's own interface, which the System
    /// import alone would not name.
    /// </summary>
    public class UserStatusDeclaration : IUserStatusDeclaration, prinevio.Sources.Model.Form.Fields.ICloneable
    {
        public UserStatusDeclaration(DateTime declarationPeriodEndDate)
        {
            DeclarationPeriodEndDate = declarationPeriodEndDate;
            // The start keeps the end date's year and month, sets the day to 1 and drops the time
            // of day. For example, an end date of the 30th at 18:00 gives a start of the 1st of
            // that month at midnight.
            DeclarationPeriodStartDate = new DateTime(DeclarationPeriodEndDate.Year, DeclarationPeriodEndDate.Month, 1);
            // Worked StatusStatment initialization
            WorkedPeriodically = new StatusStatement<ObservableDeclarationEventCollection<WorkPeriodDeclarationEvent>>(
                AppResources.StatusUpdateWorkedQuestionLabel,  AppResources.StatusUpdateDetailWorkedQuestionLabel,
                AppResources.PopupHelpStatusUpdateWorkedPeriodicalyQuestionLabel, AppResources.PopupHelpStatusUpdateWorkedPeriodicalyQuestionTitle);
            // The handler is attached to a new collection, so every work period added afterwards
            // gets this declaration's current start and end dates.
            WorkedPeriodically.DeclarationEvent.CollectionChanged += AddDataOnDeclarationPeriod;
            Worked = new StatusStatement<WorkDeclarationEvent>(
                AppResources.StatusUpdateWorkedQuestionLabel,  AppResources.StatusUpdateDetailWorkedQuestionLabel,
                AppResources.PopupHelpStatusUpdateWorkedQuestionLabel, AppResources.PopupHelpStatusUpdateWorkedQuestionTitle);
            // Worked only receives an expiry date. It gets no period bounds and no call to
            // LoadDefaultValues, unlike the date-based statements below.
            Worked.DeclarationEvent.ExpiryDate = DeclarationPeriodEndDate;

            // MaternityLeave StatusStatment initialization
            MaternityLeave = new StatusStatement<DateDeclarationEvent>(
                AppResources.StatusUpdateMaternityLeaveQuestionLabel, AppResources.StatusUpdateDetailMaternityLeaveQuestionLabel,
                AppResources.PopupHelpStatusUpdateMaternityLeaveQuestionLabel, AppResources.PopupHelpStatusUpdateMaternityLeaveQuestionTitle);
            MaternityLeave.DeclarationEvent.DeclarationPeriodEndDate = DeclarationPeriodEndDate;
            MaternityLeave.DeclarationEvent.DeclarationPeriodStartDate = DeclarationPeriodStartDate;
            // Both bounds are assigned before LoadDefaultValues, and the same order is kept for
            // every statement that loads defaults.
            MaternityLeave.DeclarationEvent.LoadDefaultValues();

            // InternshipPeriod StatusStatment initialization
            InternshipPeriod = new StatusStatement<TimePeriodDeclarationEvent>(
                AppResources.StatusUpdateInternshipPeriodQuestionLabel, AppResources.StatusUpdateDetailInternshipPeriodQuestionLabel,
                AppResources.PopupHelpStatusUpdateInternshipPeriodQuestionLabel, AppResources.PopupHelpStatusUpdateInternshipPeriodQuestionTitle);
            InternshipPeriod.DeclarationEvent.DeclarationPeriodEndDate = DeclarationPeriodEndDate;
            InternshipPeriod.DeclarationEvent.DeclarationPeriodStartDate = DeclarationPeriodStartDate;

            // InternshipPeriod timePeriod: Every StatusUpdate fragment has a specific message in case of a wrong end date
            InternshipPeriod.DeclarationEvent.EndDateValidateDelegate = (e, f) =>
            {
                if (e.StartDate.IsValid)
                {
                    // When a valid start date exists, the end date must fall between that start
                    // and the same day three years later. For example, a start on the 10th of a
                    // month allows any end up to the 10th of that month three years on.
                    f.ValidateDate(e.StartDate.Value, e.StartDate.Value.AddYears(3), AppResources.StatusUpdateTimePeriodDetailErrorEndDateMessage, true);
                }
                else
                {
                    // Without a valid start date, the window runs from the declaration period
                    // start to three years after the declaration period end.
                    f.ValidateDate(e.DeclarationPeriodStartDate, e.DeclarationPeriodEndDate.AddYears(3), AppResources.StatusUpdateTimePeriodDetailErrorEndDateMessage, true);
                }
            };
            // Defaults are loaded after the validation delegate is in place, so any checks run
            // while loading use the internship rule.
            InternshipPeriod.DeclarationEvent.LoadDefaultValues();

            // SickLeave StatusStatment initialization
            SickLeave = new StatusStatement<TimePeriodDeclarationEvent>(
                AppResources.StatusUpdateSickLeaveQuestionLabel, AppResources.StatusUpdateDetailSickLeaveQuestionLabel,
                AppResources.PopupHelpStatusUpdateSickLeaveQuestionLabel, AppResources.PopupHelpStatusUpdateSickLeaveQuestionTitle);
            SickLeave.DeclarationEvent.DeclarationPeriodEndDate = DeclarationPeriodEndDate;
            SickLeave.DeclarationEvent.DeclarationPeriodStartDate = DeclarationPeriodStartDate;
            SickLeave.DeclarationEvent.LoadDefaultValues();

            //Disability StatusStatment initialization
            Disability = new StatusStatement<DateDeclarationEvent>(
                AppResources.StatusUpdateDisabilityQuestionLabel, AppResources.StatusUpdateDetailDisabilityQuestionLabel,
                AppResources.PopupHelpStatusUpdateDisabilityQuestionLabel, AppResources.PopupHelpStatusUpdateDisabilityQuestionTitle);
            Disability.DeclarationEvent.DeclarationPeriodEndDate = DeclarationPeriodEndDate;
            Disability.DeclarationEvent.DeclarationPeriodStartDate = DeclarationPeriodStartDate;
            Disability.DeclarationEvent.LoadDefaultValues();

            //Retirement StatusStatment initialization
            Retirement = new StatusStatement<DateDeclarationEvent>(
                AppResources.StatusUpdateRetirementQuestionLabel, AppResources.StatusUpdateDetailRetirementQuestionLabel,
                AppResources.PopupHelpStatusUpdateRetirementQuestionLabel, AppResources.PopupHelpStatusUpdateRetirementQuestionTitle);
            Retirement.DeclarationEvent.DeclarationPeriodEndDate = DeclarationPeriodEndDate;
            Retirement.DeclarationEvent.DeclarationPeriodStartDate = DeclarationPeriodStartDate;
            Retirement.DeclarationEvent.LoadDefaultValues();

            //LookingForAJob StatusStatment initialization
            LookingForAJob = new StatusStatement<DateAndReasonDeclarationEvent>(
                AppResources.StatusUpdateLookingForAJobQuestionLabel, AppResources.StatusUpdateDetailLookingForAJobQuestionLabel,
                AppResources.PopupHelpStatusUpdateLookingForAJobQuestionLabel, AppResources.PopupHelpStatusUpdateLookingForAJobQuestionTitle);
            LookingForAJob.DeclarationEvent.DeclarationPeriodEndDate = DeclarationPeriodEndDate;
            LookingForAJob.DeclarationEvent.DeclarationPeriodStartDate = DeclarationPeriodStartDate;
            LookingForAJob.DeclarationEvent.LoadDefaultValues();

            // The two training statements get only a question label and empty detail and help
            // texts. Their events receive no period bounds and no default values.
            TrainingWithEvents = new StatusStatement<TrainingDeclarationEvent>(
                AppResources.StatusUpdateTrainingWithEventsQuestionLabel, string.Empty, string.Empty, string.Empty);

            TrainingWithoutEvents = new StatusStatement<TrainingDeclarationEvent>(
                AppResources.StatusUpdateTrainingWithoutEventsQuestionLabel, string.Empty, string.Empty, string.Empty);
        }

        /// <summary>
        /// Holds the single snapshot taken by SaveState. It stays null until the first SaveState
        /// call.
        /// </summary>
        private IUserStatusDeclaration _savedUserStatusDeclaration;

        public StatusStatement<TrainingDeclarationEvent> TrainingWithEvents { get; set; }
        
        public StatusStatement<TrainingDeclarationEvent> TrainingWithoutEvents { get; set; }
        
        public StatusStatement<ObservableDeclarationEventCollection<WorkPeriodDeclarationEvent>> WorkedPeriodically { get; set; }
        
        public StatusStatement<WorkDeclarationEvent> Worked { get; set; }
        
        public StatusStatement<TimePeriodDeclarationEvent> InternshipPeriod { get; set; }
        
        public StatusStatement<TimePeriodDeclarationEvent> SickLeave { get; set; }
        
        public StatusStatement<DateDeclarationEvent> Disability { get; set; }
        
        public StatusStatement<DateDeclarationEvent> Retirement { get; set; }
        
        public StatusStatement<DateDeclarationEvent> MaternityLeave { get; set; }
        
        public StatusStatement<DateAndReasonDeclarationEvent> LookingForAJob { get; set; }
        
        public DateTime DeclarationPeriodStartDate { get; set; }
        
        public DateTime DeclarationPeriodEndDate { get; set; }

        //This method change the DeclarationPeriodStartDate and DeclarationPeriodEndDate of the last element added in the list of all worked period
        void AddDataOnDeclarationPeriod(object sender, NotifyCollectionChangedEventArgs e)
        {
            // Removals, moves and resets are ignored. Replacements are ignored as well, so
            // replacing an item does not stamp the period onto the incoming item.
            if (e.Action == NotifyCollectionChangedAction.Add)
            {
                // NewItems can hold several items when they are added in one batch, and each one
                // is stamped. The handler reads the properties at the moment of the change, so
                // later edits to the declaration dates do not reach items that were already added.
                foreach (WorkPeriodDeclarationEvent item in e.NewItems)
                {
                    item.DeclarationPeriodEndDate = DeclarationPeriodEndDate;
                    item.DeclarationPeriodStartDate = DeclarationPeriodStartDate;
                }
            }
        }
        /// <summary>
        /// Builds a fresh instance through the constructor, so the clone gets its own statements,
        /// its own collection handler and its own internship validation delegate before the
        /// contents are copied. Its start date is recomputed from the end date rather than copied
        /// from this instance, which differs from CopyFrom. The result is returned as object, and
        /// SaveState casts it back.
        /// </summary>
        public object Clone()
        {
            IUserStatusDeclaration clone = new UserStatusDeclaration(DeclarationPeriodEndDate);
            clone.Disability.CopyFrom(Disability);
            clone.InternshipPeriod.CopyFrom(InternshipPeriod);
            clone.LookingForAJob.CopyFrom(LookingForAJob);
            clone.MaternityLeave.CopyFrom(MaternityLeave);
            clone.Retirement.CopyFrom(Retirement);
            clone.SickLeave.CopyFrom(SickLeave);
            clone.TrainingWithEvents.CopyFrom(TrainingWithEvents);
            clone.TrainingWithoutEvents.CopyFrom(TrainingWithoutEvents);
            clone.Worked.CopyFrom(Worked);
            clone.WorkedPeriodically.CopyFrom(WorkedPeriodically);
            return clone;
        }

        /// <summary>
        /// A null argument leaves this instance unchanged, and that is what makes RestoreState
        /// harmless before any snapshot exists.
        /// </summary>
        public void CopyFrom(IUserStatusDeclaration userDeclaration)
        {
            if (userDeclaration != null)
            {
                // Both dates are assigned before the statements are copied. Any work period that
                // the WorkedPeriodically copy adds through the collection's Add notification is
                // therefore stamped with the copied bounds.
                DeclarationPeriodEndDate = userDeclaration.DeclarationPeriodEndDate;
                DeclarationPeriodStartDate = userDeclaration.DeclarationPeriodStartDate;

                Disability.CopyFrom(userDeclaration.Disability);
                InternshipPeriod.CopyFrom(userDeclaration.InternshipPeriod);
                LookingForAJob.CopyFrom(userDeclaration.LookingForAJob);
                MaternityLeave.CopyFrom(userDeclaration.MaternityLeave);
                Retirement.CopyFrom(userDeclaration.Retirement);
                SickLeave.CopyFrom(userDeclaration.SickLeave);
                TrainingWithEvents.CopyFrom(userDeclaration.TrainingWithEvents);
                TrainingWithoutEvents.CopyFrom(userDeclaration.TrainingWithoutEvents);
                Worked.CopyFrom(userDeclaration.Worked);
                WorkedPeriodically.CopyFrom(userDeclaration.WorkedPeriodically);
            }
        }

        /// <summary>
        /// Each call replaces the previous snapshot, so only one level of saved state is kept.
        /// </summary>
        public void SaveState()
        {
            //Create the save copy of the User Status Declaration
            _savedUserStatusDeclaration = (IUserStatusDeclaration)Clone();
        }

        /// <summary>
        /// The snapshot is kept after restoring, so repeated calls return to the same saved state
        /// each time.
        /// </summary>
        public void RestoreState()
        {
            //Copy from all properties from the saved user status declaration
            CopyFrom(_savedUserStatusDeclaration);
        }
    }
}
