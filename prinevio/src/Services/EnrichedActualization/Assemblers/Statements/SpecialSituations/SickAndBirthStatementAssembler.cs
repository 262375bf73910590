/*
 * Converts the sickness-and-birth part of the special situations DTO to and from its statement
 * model, branching on whether the declaration's user is female. Female users get separate
 * sick-leave and maternity-leave details with their own answer field. Other users get a single
 * male sick-leave detail. Preloaded leave is converted in both directions on either branch, and
 * ToDto hands the gender-specific fields to the shared special-situation assembler.
 */
using prinevio.Sources.Services.EnrichedActualization.Assemblers.AnswerDetail.SpecialSituations;
using prinevio.Sources.Services.EnrichedActualization.Dto.SpecialSituations;

namespace prinevio.Sources.Services.EnrichedActualization.Assemblers.Statements.SpecialSituations
{
    using prinevio.Sources.Model.StatusUpdate.Declaration;
    using prinevio.Sources.Model.EnrichedActualization.Declaration;
    using prinevio.Sources.Model.EnrichedActualization.Statements.SpecialSituations;
    using prinevio.Sources.Model.EnrichedActualization.AnswerDetail.SpecialSituations.SickAndBirth;
    using prinevio.Sources.Res;
    using prinevio.Sources.Services.EnrichedActualization.Dto;
    using NormeZo.Utils.Collections;

    public class SickAndBirthStatementAssembler : ISickAndBirthStatementAssembler
    {
        private readonly ISpecialSituationAssembler _specialSituationAssembler;
        private readonly IPreloadedSpecialSituationAssembler _preloadedSpecialSituationAssembler;

        public SickAndBirthStatementAssembler(
            ISpecialSituationAssembler specialSituationAssembler,
            IPreloadedSpecialSituationAssembler preloadedSpecialSituationAssembler)
        {
            _specialSituationAssembler = specialSituationAssembler;
            _preloadedSpecialSituationAssembler = preloadedSpecialSituationAssembler;
        }

        public ISickAndBirthStatement FromDto(SpecialSituationsDto dto, IEnrichedActualizationDeclaration declaration)
        {
            if (declaration == null) return null;

            var isFemale = declaration.User.IsAFemale();
            // The statement gets an empty label; the female flag set here later decides which DTO
            // fields ToDto writes.
            var statement = new SickAndBirthStatement(string.Empty) { IsUserFemale = isFemale };

            if (isFemale)
            {
                statement.Answer = dto?.SickAndBirthFemaleAnswer ?? AnswerState.NOT_ANSWERED;
                statement.Sick = _specialSituationAssembler.FromDto(dto?.SickLeaveFemale, dto?.HasSickLeaveFemale,
                    SickAndBirthAnswerDetailType.SickLeaveFemale, declaration.DeclarationPeriodStartDate, declaration.DeclarationPeriodEndDate);
                statement.Birth = _specialSituationAssembler.FromDto(dto?.MaternityLeave, dto?.HasMaternityLeave,
                    SickAndBirthAnswerDetailType.MaternityLeave, declaration.DeclarationPeriodStartDate, declaration.DeclarationPeriodEndDate);
            }
            else
            {
                // Unlike the female branch, the presence flag passed for male sick leave is the
                // constant true instead of a DTO value.
                statement.Answer = dto?.SickLeaveMaleAnswer ?? AnswerState.NOT_ANSWERED;
                statement.Sick = _specialSituationAssembler.FromDto(dto?.SickLeaveMale, true,
                    SickAndBirthAnswerDetailType.SickLeaveMale, declaration.DeclarationPeriodStartDate, declaration.DeclarationPeriodEndDate);
            }

            // Preloaded leave is built on both branches and receives the female flag and both
            // declaration period dates.
            statement.PreloadedSpecialSituations = _preloadedSpecialSituationAssembler.FromDto(dto?.PreloadedLeave, 
                statement.IsUserFemale, declaration.DeclarationPeriodStartDate, declaration.DeclarationPeriodEndDate);

            return statement;
        }

        public SpecialSituationsDto ToDto(ISickAndBirthStatement statement, SpecialSituationsDto specialSituationsDto = null)
        {
            // A null statement returns the passed dto unchanged, which lets callers chain this
            // assembler after others on one dto.
            if (statement == null) return specialSituationsDto;

            var dto = specialSituationsDto ?? new SpecialSituationsDto();
            // Preloaded leave is written before the gender-specific fields. The dto returned is
            // the branch assembler's result, not necessarily this dto.
            dto.PreloadedLeave = _preloadedSpecialSituationAssembler.ToPreloadedLeaveDto(statement.PreloadedSpecialSituations);
            if (!statement.IsUserFemale)
            {
                return _specialSituationAssembler.ToDtoMale(statement, dto);
            }
            
            return _specialSituationAssembler.ToDtoFemale(statement, dto);
        }
    }
}
