using System;
using System.Threading.Tasks;
using Nito.AsyncEx;
using Serilog;
using NormeZo.Dialogs.Loading;
using ILogger = Serilog.ILogger;

namespace NormeZo.Dialogs
{
    /// <summary>
    /// Shows dialogs through IDialogService and disables the loading indicator while each dialog is
    /// open. Every Disable must be balanced by exactly one Enable, either from the close callback
    /// or from Dismiss. Only the most recently shown dialog is tracked in _currentDialog, and
    /// _currentClosed holds its task's completion when it was shown through ShowMessageAsync, so
    /// that Dismiss can complete that task.
    /// </summary>
    public class DialogManager : IDialogManager
    {
        private static readonly string OK_BUTTON_TEXT = "Ok";
        private readonly ILogger Logger = Log.ForContext<DialogManager>();
        private readonly AsyncLock _lock = new AsyncLock();
        private readonly IDialogService _dialogService;
        private readonly ILoadingIndicatorManager _loadingIndicatorManager;
        private IDialog _currentDialog;
        private TaskCompletionSource<object> _currentClosed;

        public DialogManager(IDialogService dialogService, ILoadingIndicatorManager loadingIndicatorManager)
        {
            _dialogService = dialogService;
            _loadingIndicatorManager = loadingIndicatorManager;
        }

        /// <summary>
        /// Shows the message.
        /// </summary>
        /// <returns>The message.</returns>
        /// <param name="message">Message.</param>
        /// <param name="onClosed">On closed.</param>
        public IDialog ShowMessage(String message, Action onClosed = null, int priority = 1000)
        {

            Logger.Information("DialogManager->ShowMessage(message,onClosed,priority) : priority={0}", priority);

            // The shorter overloads build a DialogConfig with an OK button labelled "Ok" and pass
            // the priority on to ShowMessage(config, priority).
            return ShowMessage(new DialogConfig(message, onClosed).WithOkButton(OK_BUTTON_TEXT), priority);
        }

        /// <summary>
        /// Shows the message.
        /// </summary>
        /// <returns>The message.</returns>
        /// <param name="message">Message.</param>
        /// <param name="title">Title.</param>
        /// <param name="onClosed">On closed.</param>
        public IDialog ShowMessage(String message, String title, Action onClosed = null, int priority = 1000)
        {

            Logger.Information("DialogManager->ShowMessage(message,title,onClosed,priority) : title={0} priority={1}", title, priority);

            return ShowMessage(new DialogConfig(title, message, onClosed).WithOkButton(OK_BUTTON_TEXT), priority);
        }

        /// <summary>
        /// Shows the message.
        /// </summary>
        /// <returns>The message.</returns>
        /// <param name="message">Message.</param>
        /// <param name="title">Title.</param>
        /// <param name="okButtonText">Ok button text.</param>
        /// <param name="onClosed">On closed.</param>
        public IDialog ShowMessage(String message, String title, String okButtonText, Action onClosed = null, int priority = 1000)
        {

            Logger.Information("DialogManager->ShowMessage(message,title,okButtonText,onClosed,priority) : title={0} priority={1}", title, priority);

            return ShowMessage(new DialogConfig(title, message, onClosed).WithOkButton(okButtonText), priority);
        }

        /// <summary>
        /// Shows the message.
        /// </summary>
        /// <returns>The message.</returns>
        /// <param name="message">Message.</param>
        /// <param name="title">Title.</param>
        /// <param name="okButtonText">Ok button text.</param>
        /// <param name="cancelButtonText">Cancel button text.</param>
        /// <param name="onOkClicked">On ok clicked.</param>
        /// <param name="onCancelClicked">On cancel clicked.</param>
        public IDialog ShowMessage(String message, String title, String okButtonText, String cancelButtonText, Action onOkClicked = null, Action onCancelClicked = null, int priority = 1000)
        {

            Logger.Information("DialogManager->ShowMessage(message,title,okButtonText,cancelButtonText,onOkClicked,onCancelClicked,priority) : title={0} priority={1}", title, priority);

            var config = new DialogConfig(title, message)
                .WithOkButton(okButtonText, onOkClicked)
                .WithCancelButton(cancelButtonText, onCancelClicked);

            return ShowMessage(config, priority);
        }

        public IDialog ShowMessage(DialogConfig config, int priority = 1000)
        {
            // The lock covers only showing the dialog. The close callback runs later, outside this
            // lock, and changes _currentDialog without taking it.
            using (_lock.Lock())
            {
                Logger.Information("DialogManager->ShowMessage(config,priority) : title={0} priority={1}", config.Title, priority);
                // Disabled before showing, so the indicator is hidden before the dialog appears.
                _loadingIndicatorManager.Disable();
                // The close callback re-enables the indicator and clears the tracked dialog if it is
                // still this one. If it fires after Dismiss, both Dismiss and the callback call
                // Enable, and the clamp in Enable keeps the count from going negative.
                IDialog dialog = null;
                _currentClosed = null;
                _currentDialog = dialog = _dialogService.ShowMessage(config, () =>
                {
                    _loadingIndicatorManager.Enable();
                    if (_currentDialog == dialog) _currentDialog = null;
                });
                return _currentDialog;
            }
        }

        /// <summary>
        /// Shows the message async.
        /// </summary>
        /// <returns>The message async.</returns>
        /// <param name="message">Message.</param>
        public Task ShowMessageAsync(String message, int priority = 1000)
        {
            Logger.Information("DialogManager->ShowMessageAsync(message,priority) : priority={0}", priority);
            // This passes 1000 to ShowMessageAsync(config, ...) instead of the priority argument.
            return ShowMessageAsync(new DialogConfig(null, message).WithOkButton(OK_BUTTON_TEXT), 1000);
        }

        /// <summary>
        /// Shows the message async.
        /// </summary>
        /// <returns>The message async.</returns>
        /// <param name="message">Message.</param>
        /// <param name="title">Title.</param>
        public Task ShowMessageAsync(String message, String title, int priority = 1000)
        {
            Logger.Information("DialogManager->ShowMessageAsync(message,title,priority) : title={0} priority={1}", title, priority);
            return ShowMessageAsync(new DialogConfig(title, message).WithOkButton(OK_BUTTON_TEXT), 1000);
        }

        /// <summary>
        /// Shows the message async.
        /// </summary>
        /// <returns>The message async.</returns>
        /// <param name="message">Message.</param>
        /// <param name="title">Title.</param>
        /// <param name="okButtonText">Ok button text.</param>
        public Task ShowMessageAsync(String message, String title, String okButtonText, int priority = 1000)
        {
            Logger.Information("DialogManager->ShowMessageAsync(message,title,okButtonText,priority) : title={0} priority={1}", title, priority);
            return ShowMessageAsync(new DialogConfig(title, message).WithOkButton(okButtonText), 1000);
        }

        /// <summary>
        /// Shows the message async.
        /// </summary>
        /// <returns>The message async.</returns>
        /// <param name="message">Message.</param>
        /// <param name="title">Title.</param>
        /// <param name="okButtonText">Ok button text.</param>
        /// <param name="cancelButtonText">Cancel button text.</param>
        public Task<bool> ShowMessageAsync(String message, String title, String okButtonText, String cancelButtonText, int priority = 1000)
        {
            Logger.Information("DialogManager->ShowMessageAsync(message,title,okButtonText,cancelButtonText,priority) : title={0} priority={1}", title, priority);
            // The task completes with true when OK is clicked and false when cancel is clicked.
            // TrySetResult keeps only the first outcome. A button's click runs before the dialog
            // closes, so false is set on closing only when the dialog closes without a click
            // (Dismiss).
            var tcs = new TaskCompletionSource<bool>();
            var config = new DialogConfig(title, message)
                .WithOkButton(okButtonText, () => tcs.TrySetResult(true))
                .WithCancelButton(cancelButtonText, () => tcs.TrySetResult(false));
            ShowMessageAsync(config, priority).ContinueWith(_ => tcs.TrySetResult(false));
            return tcs.Task;
        }

        /// <summary>
        /// Same flow as ShowMessage(config), but returns a task that completes when the dialog
        /// closes or is dismissed through Dismiss.
        /// </summary>
        public Task ShowMessageAsync(DialogConfig config, int priority = 1000)
        {
            using (_lock.Lock())
            {
                Logger.Information("DialogManager->ShowMessageAsync(config,priority) : title={0} priority={1}", config.Title, priority);
                _loadingIndicatorManager.Disable();
                var tcs = _currentClosed = new TaskCompletionSource<object>();
                IDialog dialog = null;
                _currentDialog = dialog = _dialogService.ShowMessage(config, () =>
                {
                    // The task is completed before the indicator is re-enabled, so continuations
                    // that run synchronously see the indicator still disabled.
                    tcs.TrySetResult(null);
                    _loadingIndicatorManager.Enable();
                    if (_currentDialog == dialog) _currentDialog = null;
                });
                return tcs.Task;
            }
        }

        /// <summary>
        /// Dismisses the current dialog
        /// </summary>
        /// <param name="animated">If set to <c>true</c> animated.</param>
        public void Dismiss(bool animated = false)
        {
            TaskCompletionSource<object> closed = null;
            using (_lock.Lock())
            {
                Logger.Information("DialogManager->Dismiss(animated) : animated={0}", animated);
                // With no tracked dialog this does nothing, so calling Dismiss twice calls Enable
                // only once.
                if (_currentDialog != null)
                {
                    _currentDialog.Dismiss(animated);
                    _currentDialog = null;
                    closed = _currentClosed;
                    // Re-enables the indicator here as well, since a dismissed dialog may not call
                    // its close callback.
                    _loadingIndicatorManager.Enable();
                }
            }
            // The task of a dialog shown through ShowMessageAsync is completed here for the same
            // reason. That is done after the lock, since its continuations may run at once and
            // show another dialog.
            closed?.TrySetResult(null);
        }

        /// <summary>
        /// Dismisses the given dialog
        /// </summary>
        /// <param name="dialog">Dialog.</param>
        /// <param name="animated">If set to <c>true</c> animated.</param>
        public void Dismiss(IDialog dialog, bool animated = false)
        {
            Logger.Information("DialogManager->Dismiss(dialog,animated) : animated={0}", animated);
            // The tracked dialog goes through Dismiss(animated). An older one is dismissed here and
            // re-enables the indicator the same way, since its close callback may not run.
            if (dialog == _currentDialog)
            {
                Dismiss(animated);
            }
            else if (dialog != null)
            {
                dialog.Dismiss(animated);
                _loadingIndicatorManager.Enable();
            }
        }


    }
}
