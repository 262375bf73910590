/*
 * Parameterless factory producing IMyOtherActionsStatement instances; Create takes no input.
 */
namespace prinevio.Sources.Model.EnrichedActualization.Statements.MyOtherActions
{
    public interface IMyOtherActionsStatementFactory
    {
        IMyOtherActionsStatement Create();
    }
}
