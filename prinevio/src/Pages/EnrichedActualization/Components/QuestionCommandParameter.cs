/*
 * Holds a statement together with a callback for a command to receive as one parameter. Both are
 * fixed at construction, and null is accepted for either.
 */
#region Imports

using System;

using prinevio.Sources.Model.EnrichedActualization.Statements;

#endregion

namespace prinevio.Sources.Pages.EnrichedActualization.Components
{
    public class QuestionCommandParameter
    {
        #region Instance properties

        public IEnrichedActualizationStatement Question { get; }

        public Action CallBack { get; }

        #endregion

        #region Constructors

        public QuestionCommandParameter(
            IEnrichedActualizationStatement question,
            Action callBack)
        {
            Question = question;
            CallBack = callBack;
        }

        #endregion
    }
}
