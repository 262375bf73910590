/*
 * Shows HTTP error dialogs through the dialog manager, with button labels resolved from localized
 * resources. The Ok and Retry entry points differ only in the label they pass down. Plain variants
 * await a dialog with one or two buttons, while the WithOtherAction variants build a DialogConfig
 * with up to three buttons and bridge their callbacks to a task. Keys, theme and the other action
 * come from PopupConfiguration, which Configure replaces and which otherwise defaults to an
 * HttpErrorPopupConfiguration.
 */
using System;
using System.Threading.Tasks;
using SeldeTo.Core.Services.Http.Configuration;
using NormeZo.Dialogs;
using NormeZo.Localization;

namespace SeldeTo.Core.Services.Http
{
    public class HttpErrorDisplayPopupManager : IHttpErrorDisplayPopupManager
    {
        private readonly IDialogManager _dialogManager;
        private readonly ILocalizationResxProvider _resMgrProvider;
        
        private IHttpErrorPopupConfiguration _dialogPopupConfiguration;

        public HttpErrorDisplayPopupManager(IDialogManager dialogManager, ILocalizationResxProvider resMgrProvider)
        {
            _dialogManager = dialogManager;
            _resMgrProvider = resMgrProvider;
        }

        public void Configure(IHttpErrorPopupConfiguration dialogPopupConfiguration)
        {
            _dialogPopupConfiguration = dialogPopupConfiguration;
        }

        public Task<bool> ShowOkMessage(string title, string message, bool withCancelButton = true)
        {
            return ShowMessage(title, message, Ok, withCancelButton);
        }

        public Task<bool> ShowOkMessageWithOtherAction(string title, string message, bool withCancelButton = true)
        {
            return ShowMessageWithOtherAction(title, message, Ok, withCancelButton);
        }

        public Task<bool> ShowRetryMessage(string title, string message, bool withCancelButton = true)
        {
            return ShowMessage(title, message, Retry, withCancelButton);
        }

        public Task<bool> ShowRetryMessageWithOtherAction(string title, string message, bool withCancelButton = true)
        {
            return ShowMessageWithOtherAction(title, message, Retry, withCancelButton);
        }

        /// <summary>
        /// With a cancel button the dialog's own bool is returned; without one the dialog is
        /// awaited and true is always returned, since the only button is the confirming one.
        /// </summary>
        private async Task<bool> ShowMessage(string title, string message, string buttonTitle, bool withCancelButton = true)
        {
            if (withCancelButton)
            {
                return await _dialogManager.ShowMessageAsync(message, title, buttonTitle, Cancel);
            }
            else
            {
                await _dialogManager.ShowMessageAsync(message, title, buttonTitle);
                return true;
            }
        }

        /// <summary>
        /// The dialog call is not awaited. The returned task completes only when a button callback
        /// sets it: true for the main button, false for cancel or after the other action finishes.
        /// TrySetResult keeps a later callback from throwing once the task is done.
        /// </summary>
        private Task<bool> ShowMessageWithOtherAction(string title, string message, string buttonTitle, bool withCancelButton = true)
        {
            var tcs = new TaskCompletionSource<bool>();

            var dialogConfig = new DialogConfig(title, message)
                .WithOkButton(buttonTitle, () => tcs.TrySetResult(true));

            if (!string.IsNullOrWhiteSpace(PopupConfiguration.PopupStyleForThreeButtons))
            {
                dialogConfig.WithTheme(PopupConfiguration.PopupStyleForThreeButtons);
            }

            // The cancel button is skipped when its localized text is blank, even if
            // withCancelButton is true.
            if (withCancelButton && !string.IsNullOrWhiteSpace(Cancel))
            {
                dialogConfig.WithCancelButton(Cancel, () => tcs.TrySetResult(false));
            }

            if (PopupConfiguration.OtherPopupActionButton != null &&
                PopupConfiguration.OtherPopupActionButton.IsValid())
            {
                dialogConfig.WithOtherButton(PopupConfiguration.OtherPopupActionButton.ButtonText, async () =>
                {
                    await PopupConfiguration.OtherPopupActionButton.Execute();
                    tcs.TrySetResult(false);
                });
            }

            _dialogManager.ShowMessageAsync(dialogConfig);

            return tcs.Task;
        }

        #region Localized Koy messages

        public IHttpErrorPopupConfiguration PopupConfiguration
        {
            get
            {
                if (_dialogPopupConfiguration == null)
                {
                    _dialogPopupConfiguration = new HttpErrorPopupConfiguration();
                }
                

                return _dialogPopupConfiguration;
            }
        }

        /// <summary>
        /// Each label looks up its key in the resources and falls back to the key itself; with the
        /// default RetryKey and no resource entry, the label is "Retry".
        /// </summary>
        protected string Retry => _resMgrProvider.GetString(PopupConfiguration.RetryKey) ?? PopupConfiguration.RetryKey;
        protected string Ok => _resMgrProvider.GetString(PopupConfiguration.OkKey) ?? PopupConfiguration.OkKey;
        protected string Cancel => _resMgrProvider.GetString(PopupConfiguration.CancelKey) ?? PopupConfiguration.CancelKey;

        #endregion
    }
}
