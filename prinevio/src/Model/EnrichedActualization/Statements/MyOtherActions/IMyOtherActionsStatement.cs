/*
 * Other-actions statement built on the single-argument IEnrichedActualizationStatement form with
 * MyOtherActionsAnswerDetail, plus self-typed cloning and copying.
 */
using prinevio.Sources.Model.EnrichedActualization.AnswerDetail;
using NormeZo.Utils.Clonables;

namespace prinevio.Sources.Model.EnrichedActualization.Statements.MyOtherActions
{
    public interface IMyOtherActionsStatement : IEnrichedActualizationStatement<MyOtherActionsAnswerDetail>, IClonable<IMyOtherActionsStatement>
    {
        void CopyFrom(IMyOtherActionsStatement statement);
    }
}
