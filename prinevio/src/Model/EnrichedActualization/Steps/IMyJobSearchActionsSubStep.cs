/*
 * Job-search sub-step around an IMyJobSearchStatement, with CopyFrom overloads for a peer sub-step
 * or an EnrichedActualizationDeclarationDto.
 */
using prinevio.Sources.Model.EnrichedActualization.Statements.MyJobSearch;
using prinevio.Sources.Services.EnrichedActualization.Dto;

namespace prinevio.Sources.Model.EnrichedActualization.Steps
{
    public interface IMyJobSearchActionsSubStep : IEnrichedActualizationStep
    {
        IMyJobSearchStatement QuestionStatement { get; }

        void CopyFrom(IMyJobSearchActionsSubStep step);
        void CopyFrom(EnrichedActualizationDeclarationDto declarationDto);
    }
}
