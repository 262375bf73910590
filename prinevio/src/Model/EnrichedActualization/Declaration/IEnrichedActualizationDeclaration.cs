/*
 * Whole declaration for one period. It holds the user; the start, end and actualization end dates;
 * one object per step or sub-step; and outcome data such as incoherences, suspension and
 * validation dates, and registration and payment states. CopyFrom takes another declaration
 * through the same interface.
 */
using System;
using System.Collections.Generic;
using prinevio.Sources.Model.EnrichedActualization.Confirmation;
using prinevio.Sources.Model.EnrichedActualization.Data;
using prinevio.Sources.Model.EnrichedActualization.Data.User;
using prinevio.Sources.Model.EnrichedActualization.Steps;

namespace prinevio.Sources.Model.EnrichedActualization.Declaration
{
    public interface IEnrichedActualizationDeclaration
    {
        IDacUser User { get; }

        DateTime DeclarationPeriodStartDate { get; }

        DateTime DeclarationPeriodEndDate { get; }

        DateTime ActualizationEndDate { get; }

        IMyActivitiesStep MyActivities { get; }

        IMyJobSearchActionsSubStep MyJobSearchActions { get; }

        IMyOtherActionsSubStep MyOtherActions { get; }

        ISpecialSituationsStep SpecialSituations { get; }

        IMaintainRegistrationStep MaintainRegistration { get; }

        IEnumerable<string> Incoherences { get; }

        DateTime SuspensionDate { get; }

        DateTime ValidationDeclarationDate { get; }

        bool IsContactNeeded { get; }

        RegistrationState RegistrationState { get; }

        PaymentState PaymentState { get; }

        /// <summary>
        /// Six get-only Show flags follow, each a plain bool.
        /// </summary>
        bool ShowMaintainRegistrationQuestion { get; }

        bool ShowConfidenceLevelQuestion { get; }

        bool ShowMyOtherActionsQuestion { get; }

        bool ShowSpecialSituationsTrainingQuestion { get; }

        bool ShowSpecialSituationsPreloadedTrainingQuestion { get; }

        bool ShowSpecialSituationsInternshipQuestion { get; }

        string ProofOfDeclarationUrl { get; }

        /// <summary>
        /// ToSendAttachments yields DacToSendAttachmentData, while GetFullAttachmentsList returns
        /// DacAttachmentData, a different type, so the two are not interchangeable.
        /// </summary>
        IEnumerable<DacToSendAttachmentData> ToSendAttachments { get; }

        bool IsDacLight { get; }

        void CopyFrom(IEnrichedActualizationDeclaration declaration);

        IEnumerable<DacAttachmentData> GetFullAttachmentsList();
    }
}
