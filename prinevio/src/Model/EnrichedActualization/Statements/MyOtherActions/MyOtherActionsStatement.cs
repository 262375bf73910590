/*
 * Represents the "other actions" question as a question, an answer and one answer detail. The
 * factory creates it with a label from the app's resources. CopyFrom changes the existing detail
 * in place, while Clone gives the copy its own detail object.
 */
using JetBrains.Annotations;
using prinevio.Sources.Model.EnrichedActualization.AnswerDetail;
using prinevio.Sources.Res;
using System.Runtime.CompilerServices;
using NormeZo.Utils.Clonables;

namespace prinevio.Sources.Model.EnrichedActualization.Statements.MyOtherActions
{
    public class MyOtherActionsStatement :
        EnrichedActualizationStatement<MyOtherActionsAnswerDetail>, IMyOtherActionsStatement
    {
        public MyOtherActionsStatement(string question) : base(question)
        {
        }

        /// <summary>
        /// The question is not copied, and this instance's AnswerDetail must already exist.
        /// </summary>
        public void CopyFrom(IMyOtherActionsStatement statement)
        {
            Answer = statement.Answer;
            AnswerDetail.CopyFrom(statement.AnswerDetail);
        }

        public IMyOtherActionsStatement Clone()
        {
            return new MyOtherActionsStatement(Question)
            {
                Answer = Answer,
                AnswerDetail = (MyOtherActionsAnswerDetail) AnswerDetail.Clone(),
            };
        }
    }

    public class MyOtherActionsStatementFactory : IMyOtherActionsStatementFactory
    {
        public IMyOtherActionsStatement Create()
        {
            return new MyOtherActionsStatement(AppResources.DacMyOtherActionsQuestionLabel);
        }
    }
}
