/*
 * Turns the server's declaration DTO into the declaration model. It copies the user first and
 * derives the declared period from the start date. It then fills the flags and the step objects,
 * each created by the factory and filled through its own CopyFrom. The user's data and the period
 * bounds are handed on to the steps that need them.
 */
using System.Linq;
using prinevio.Sources.Model.EnrichedActualization.Data.User;
using prinevio.Sources.Model.EnrichedActualization.Declaration;
using prinevio.Sources.Model.EnrichedActualization.Steps;
using prinevio.Sources.Services.EnrichedActualization.Assemblers.Steps;
using prinevio.Sources.Services.EnrichedActualization.Dto;

namespace prinevio.Sources.Services.EnrichedActualization.Assemblers.Declaration
{
    /// <summary>
    /// Builds the declaration from the one the server answers. The declared period is the month
    /// of moisActualisation; each step takes its answers and its status from the DTO. The special
    /// situations are assembled last, since their assemblers read the rest of the declaration.
    /// </summary>
    public class EnrichedActualizationDeclarationAssembler : IEnrichedActualizationDeclarationAssembler
    {
        /// <summary>
        /// The factory supplies an empty step for each part of the declaration; every one is filled
        /// right after creation.
        /// </summary>
        private readonly IEnrichedActualizationStepFactory _stepFactory;
        private readonly ISpecialSituationsStepAssembler _specialSituationsStepAssembler;
        private readonly IToSendAttachmentAssembler _toSendAttachmentAssembler;

        public EnrichedActualizationDeclarationAssembler(
            IEnrichedActualizationStepFactory stepFactory,
            ISpecialSituationsStepAssembler specialSituationsStepAssembler,
            IToSendAttachmentAssembler toSendAttachmentAssembler)
        {
            _stepFactory = stepFactory;
            _specialSituationsStepAssembler = specialSituationsStepAssembler;
            _toSendAttachmentAssembler = toSendAttachmentAssembler;
        }

        /// <summary>
        /// A null DTO gives a null declaration.
        /// </summary>
        public IEnrichedActualizationDeclaration FromDto(EnrichedActualizationDeclarationDto dto)
        {
            if (dto == null)
            {
                return null;
            }

            // The user is filled before any step, since MyActivities receives it and
            // MaintainRegistration uses its gender.
            var user = new DacUser();
            user.CopyFrom(dto);

            // Any time of day is dropped before the end date is derived. A start on the 1st of a
            // 30-day month gives the 1st of the next month minus one day, so the 30th. A start on
            // the 15th ends on the 14th of the next month.
            var periodStartDate = dto.DeclarationStartDate.Date;
            var periodEndDate = periodStartDate.AddMonths(1).AddDays(-1);

            // Missing incoherences give an empty sequence holding only the messages. A missing
            // registration or payment leaves default values, and null Show flags read as false.
            // IsDacLight is set only by an explicit false, so a null ShowJobSearch keeps the full
            // declaration.
            var declaration = new EnrichedActualizationDeclaration
            {
                User = user,
                DeclarationPeriodStartDate = periodStartDate,
                DeclarationPeriodEndDate = periodEndDate,
                ActualizationEndDate = dto.ActualizationEndDate,
                Incoherences = dto.Incoherences?.Select(incoherence => incoherence.Message).ToList()
                               ?? Enumerable.Empty<string>(),
                SuspensionDate = dto.Registration?.SuspensionDate ?? default,
                ValidationDeclarationDate = dto.ValidationDeclarationDate,
                IsContactNeeded = dto.User?.IsContactNeeded ?? false,
                RegistrationState = dto.Registration?.State ?? default,
                PaymentState = dto.Payment?.State ?? default,
                ShowMaintainRegistrationQuestion = dto.ShowMaintainRegistrationQuestion.GetValueOrDefault(),
                ShowConfidenceLevelQuestion = dto.ShowConfidenceLevelQuestion.GetValueOrDefault(),
                ShowMyOtherActionsQuestion = dto.ShowMyOtherActionsQuestion.GetValueOrDefault(),
                ShowSpecialSituationsTrainingQuestion = dto.ShowSpecialSituationsTrainingQuestion.GetValueOrDefault(),
                ShowSpecialSituationsPreloadedTrainingQuestion = dto.ShowSpecialSituationsPreloadedTrainingQuestion.GetValueOrDefault(),
                ShowSpecialSituationsInternshipQuestion = dto.ShowSpecialSituationsInternshipQuestion.GetValueOrDefault(),
                ToSendAttachments = _toSendAttachmentAssembler.To(dto.ToSendAttachments, true).ToList(),
                ProofOfDeclarationUrl = dto.ProofOfDeclarationUrl,
                // The declaration without job search is the light one.
                IsDacLight = dto.ShowJobSearch == false
            };

            // MyActivities alone also receives the period bounds computed above.
            var myActivities = _stepFactory.CreateMyActivitiesStep();
            myActivities.CopyFrom(user, dto, periodStartDate, periodEndDate);
            declaration.MyActivities = myActivities;

            var myJobSearchActions = _stepFactory.CreateMyJobSearchSubStep();
            myJobSearchActions.CopyFrom(dto);
            declaration.MyJobSearchActions = myJobSearchActions;

            var myOtherActions = _stepFactory.CreateOtherActionsSubStep();
            myOtherActions.CopyFrom(dto);
            declaration.MyOtherActions = myOtherActions;

            // The maintain-registration step is built with the declared period and the user's
            // gender before it copies its answers.
            var maintainRegistration = _stepFactory.CreateMaintainRegistrationStep(periodStartDate, periodEndDate, user.Gender);
            maintainRegistration.CopyFrom(dto);
            declaration.MaintainRegistration = maintainRegistration;

            // The current step from the DTO is handed over with the sections, as well as the
            // declaration built so far.
            declaration.SpecialSituations = _specialSituationsStepAssembler.FromDto(dto.SpecialSituations, dto.CurrentStep, declaration);

            return declaration;
        }
    }
}
