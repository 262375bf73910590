/*
 * Bundles three asynchronous statement callbacks with a page key, all assigned only in the
 * constructor and read-only to outside code.
 */
using System;
using System.Threading.Tasks;
using prinevio.Sources.Model.StatusUpdate.Declaration;

namespace prinevio.Sources.Pages.StatusUpdate.Questions
{
    class StatusUpdateQuestionsStatementProperties
    {
        /// <summary>
        /// Each callback receives a statement and an Action and returns a Task for callers to
        /// await.
        /// </summary>
        public Func<IStatusStatement, Action, Task> YesTask { get; private set; }
        public Func<IStatusStatement, Action, Task> NoTask { get; private set; }
        public Func<IStatusStatement, Action, Task> EditTask { get; private set; }
        public string PageKey { get; private set; }
        public StatusUpdateQuestionsStatementProperties(
            Func<IStatusStatement, Action, Task> yesTask,
            Func<IStatusStatement, Action, Task> noTask,
            Func<IStatusStatement, Action, Task> editTask,
            string pageKey)
        {
            // Arguments are stored unchecked, so a null callback stays null.
            YesTask = yesTask;
            NoTask = noTask;
            EditTask = editTask;
            PageKey = pageKey;
        }
    }
}
