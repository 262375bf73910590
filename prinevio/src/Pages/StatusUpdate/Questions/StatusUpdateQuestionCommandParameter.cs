/*
 * Carries a status statement and an optional callback together, so a command can take both as its
 * single parameter.
 */
using prinevio.Sources.Model.StatusUpdate.Declaration;
using System;

namespace prinevio.Sources.Pages.StatusUpdate.Questions
{
    public class StatusUpdateQuestionCommandParameter
    {
        public IStatusStatement Question { get; private set; }
        public Action CallBack { get; private set; }

        public StatusUpdateQuestionCommandParameter(IStatusStatement question, Action callBack)
        {
            Question = question;
            CallBack = callBack;
        }
    }
}
