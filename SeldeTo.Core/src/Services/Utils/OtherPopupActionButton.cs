/*
 * Pairs a popup button label with either a synchronous action or an async task factory, and each
 * constructor sets only one of them. Execute awaits the task factory when present and otherwise
 * runs the action. IsValid requires non-blank text plus at least one callback.
 */
using System;
using System.Threading.Tasks;

namespace SeldeTo.Core.Services.Utils
{
    public class OtherPopupActionButton
    {
        public string ButtonText { get; private set; }
        private Action Action { get; set; }
        private Func<Task> TaskProvider { get; set; }

        public OtherPopupActionButton(string buttonText, Action action)
        {
            Action = action;
            ButtonText = buttonText;
        }
        public OtherPopupActionButton(string buttonText, Func<Task> taskProvider)
        {
            TaskProvider = taskProvider;
            ButtonText = buttonText;
        }

        public async Task Execute()
        {
            if (TaskProvider != null) await TaskProvider();
            else Action?.Invoke();
        }

        public bool IsValid()
        {
            return !string.IsNullOrWhiteSpace(ButtonText) && (TaskProvider != null || Action != null);
        }
    }
}
