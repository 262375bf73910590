/*
 * Groups one statement per declaration question, each typed by the event data it carries, with the
 * start and end dates of the declaration period. It also offers copying from another declaration,
 * saving and restoring a state, and access to the saved declaration.
 */
using System;
using prinevio.Sources.Model.StatusUpdate.Declaration.Events;
using prinevio.Sources.Model.User;

namespace prinevio.Sources.Model.StatusUpdate.Declaration
{
    public interface IUserStatusDeclaration : Model.Form.Fields.ICloneable
    {
        IStatusStatement<TrainingDeclarationEvent> Training { get; }

        /// <summary>
        /// Unlike the other questions, this one carries a collection of work periods, so several
        /// periods can be declared.
        /// </summary>
        IStatusStatement<ObservableDeclarationEventCollection<WorkPeriodDeclarationEvent>> WorkedPeriodically { get; }

        IStatusStatement<WorkDeclarationEvent> Worked { get; }

        IStatusStatement<TimePeriodDeclarationEvent> InternshipPeriod { get; }

        IStatusStatement<TimePeriodDeclarationEvent> SickLeave { get; }

        IStatusStatement<DateDeclarationEvent> Disability { get; }

        IStatusStatement<DateDeclarationEvent> Retirement { get; }

        IStatusStatement<DateDeclarationEvent> MaternityLeave { get; }

        IStatusStatement<DateAndReasonDeclarationEvent> LookingForAJob { get; }

        DateTime DeclarationPeriodStartDate { get; }

        DateTime DeclarationPeriodEndDate { get; }

        void CopyFrom(IUserStatusDeclaration userDeclaration);

        /// <summary>
        /// With RestoreState and SavedUserStatusDeclaration, this lets a caller keep a copy of the
        /// declaration and go back to it.
        /// </summary>
        void SaveState();

        void RestoreState();

        IUserStatusDeclaration SavedUserStatusDeclaration { get; }
    }
}
