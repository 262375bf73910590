/*
 * Other-actions sub-step that exposes an IMyOtherActionsStatement read-only. It can be filled from
 * a peer sub-step or from an EnrichedActualizationDeclarationDto, the same pair of overloads as
 * the job-search sub-step.
 */
using prinevio.Sources.Model.EnrichedActualization.Data;
using prinevio.Sources.Model.EnrichedActualization.Statements.MyOtherActions;
using prinevio.Sources.Services.EnrichedActualization.Dto;

namespace prinevio.Sources.Model.EnrichedActualization.Steps
{
    public interface IMyOtherActionsSubStep : IEnrichedActualizationStep
    {
        IMyOtherActionsStatement QuestionStatement { get; }

        void CopyFrom(IMyOtherActionsSubStep step);
        void CopyFrom(EnrichedActualizationDeclarationDto declarationDto);
    }
}
