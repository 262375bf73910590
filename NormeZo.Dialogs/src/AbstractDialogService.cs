using System;
using System.Threading.Tasks;
using Nito.AsyncEx;

using Serilog;

namespace NormeZo.Dialogs
{
    /// <summary>
    /// Abstract dialog service.
    /// </summary>
    public abstract class AbstractDialogService : IDialogService
    {

        /// <summary>
        /// The async overloads use this lowercase label for their OK button.
        /// </summary>
        private static readonly string OK_BUTTON_TEXT = "ok";

        /// <summary>
        /// Fires the callback upon completion
        /// </summary>
        /// <param name="config">Config.</param>
        /// <param name="completeHandler">On complete.</param>
        public abstract IDialog ShowMessage(DialogConfig config, Action completeHandler = null);

        /// <summary>
        /// Shows the message.
        /// </summary>
        /// <returns>The message.</returns>
        /// <param name="message">Message.</param>
        /// <param name="onClosed">On closed.</param>
        public IDialog ShowMessage(String message, Action onClosed = null)
        {
            // No OK button is configured here. The subclass decides which buttons to show.
            return ShowMessage(new DialogConfig(null, message), onClosed);
        }

        /// <summary>
        /// Shows the message with given title
        /// </summary>
        /// <returns>The message.</returns>
        /// <param name="message">Message.</param>
        /// <param name="title">Title.</param>
        /// <param name="onClosed">On closed.</param>
        public IDialog ShowMessage(String message, String title, Action onClosed = null)
        {
            return ShowMessage(new DialogConfig(title, message), onClosed);
        }

        /// <summary>
        /// Shows the message with given buttons
        /// </summary>
        /// <returns>The message.</returns>
        /// <param name="message">Message.</param>
        /// <param name="title">Title.</param>
        /// <param name="okButtonText">Ok button text.</param>
        /// <param name="onClosed">On closed.</param>
        public IDialog ShowMessage(String message, String title, String okButtonText, Action onClosed = null)
        {
            var config = new DialogConfig(title, message).WithOkButton(okButtonText);
            return ShowMessage(config, onClosed);
        }

        /// <summary>
        /// Shows the message with given buttons
        /// </summary>
        /// <returns>The message.</returns>
        /// <param name="message">Message.</param>
        /// <param name="title">Title.</param>
        /// <param name="okButtonText">Ok button text.</param>
        /// <param name="cancelButtonText">Cancel button text.</param>
        /// <param name="onOkClicked">On ok clicked.</param>
        /// <param name="onCancelClicked">On cancel clicked.</param>
        public IDialog ShowMessage(String message, String title, String okButtonText, String cancelButtonText, Action onOkClicked = null, Action onCancelClicked = null)
        {
            var cfg = new DialogConfig(title, message)
                          .WithOkButton(okButtonText, onOkClicked)
                          .WithCancelButton(cancelButtonText, onCancelClicked);
            // onClosed is not passed here. Results are reported only through the button actions.
            return ShowMessage(cfg);
        }

        public Task ShowMessageAsync(DialogConfig config)
        {
            // Completes when the subclass calls the close handler. TrySetResult ignores any later
            // calls.
            var tcs = new TaskCompletionSource<object>();
            ShowMessage(config, () => tcs.TrySetResult(null));
            return tcs.Task;
        }

        /// <summary>
        /// Shows the message async.
        /// </summary>
        /// <returns>The message async.</returns>
        /// <param name="message">Message.</param>
        public Task ShowMessageAsync(String message)
        {
            return ShowMessageAsync(new DialogConfig(null, message).WithOkButton(OK_BUTTON_TEXT));
        }

        /// <summary>
        /// Shows the message async.
        /// </summary>
        /// <returns>The message async.</returns>
        /// <param name="message">Message.</param>
        /// <param name="title">Title.</param>
        public Task ShowMessageAsync(String message, String title)
        {
            return ShowMessageAsync(new DialogConfig(title, message).WithOkButton(OK_BUTTON_TEXT));
        }

        /// <summary>
        /// Shows the message async.
        /// </summary>
        /// <returns>The message async.</returns>
        /// <param name="message">Message.</param>
        /// <param name="title">Title.</param>
        /// <param name="okButtonText">Ok button text.</param>
        public Task ShowMessageAsync(String message, String title, String okButtonText)
        {
            return ShowMessageAsync(new DialogConfig(title, message).WithOkButton(okButtonText));
        }

        /// <summary>
        /// Shows the message async.
        /// </summary>
        /// <returns>The message async.</returns>
        /// <param name="message">Message.</param>
        /// <param name="title">Title.</param>
        /// <param name="okButtonText">Ok button text.</param>
        /// <param name="cancelButtonText">Cancel button text.</param>
        public Task<bool> ShowMessageAsync(String message, String title, String okButtonText, String cancelButtonText)
        {
            // The task resolves true for OK and false for cancel. Only the first click is
            // recorded.
            var tcs = new TaskCompletionSource<bool>();
            var config = new DialogConfig(title, message)
                         .WithOkButton(okButtonText, () => tcs.TrySetResult(true))
                         .WithCancelButton(cancelButtonText, () => tcs.TrySetResult(false));
            ShowMessage(config);
            return tcs.Task;
        }

    }
}
