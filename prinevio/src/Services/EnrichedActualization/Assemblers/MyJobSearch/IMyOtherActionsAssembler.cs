/*
 * Declares a conversion in both directions between an other-actions statement in the model and the
 * job-search OtherActionsDto.
 */
using prinevio.Sources.Model.EnrichedActualization.Statements.MyOtherActions;
namespace prinevio.Sources.Services.EnrichedActualization.Assemblers.MyJobSearch
{
    public interface IMyOtherActionsAssembler
    {
        Dto.MyJobSearch.OtherActionsDto From(IMyOtherActionsStatement statement);
        IMyOtherActionsStatement To(Dto.MyJobSearch.OtherActionsDto dto);
    }
}
