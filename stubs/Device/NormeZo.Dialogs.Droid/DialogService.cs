// Stand-in phone class for NormeZo.Dialogs.Droid's Android DialogService (DialogService.cs): the same class, name and
// namespace. Android builds an AlertDialog on the current activity; the stand-in phone shows the
// dialog through Xamarin.Forms on its text screen, as the alert (OK and cancel buttons) or, when the
// config has other buttons, the action sheet (title and message on top, OK, the first other button,
// cancel) that Page.DisplayAlert/DisplayActionSheet send from the current page, so the person at
// the phone answers it there. As on Android, only the first of the other buttons shows and the
// dialog is shown later on the UI thread; prompts are not shown (no caller adds one).
using System;
using System.Collections.Generic;
using System.Linq;
using NormeZo.LoggerFacade;
using Log = NormeZo.LoggerFacade.Log;
using Xamarin.Forms;
using Xamarin.Forms.Internals;

namespace NormeZo.Dialogs
{
    public class DialogService : AbstractDialogService, IDialogService
    {
        private ILogger _logger = Log.ForContext<DialogService>();

        public override IDialog ShowMessage(DialogConfig config, Action completeHandler = null)
        {
            // Callers get null rather than a dialog when no page is shown.
            var page = CurrentPage;
            if (page == null)
            {
                _logger.Info("No page is shown");
                return null;
            }

            // Either entry may be null; ExecuteAction skips nulls, config handler first.
            var completeHandlers = new List<Action>() { config.OnComplete, completeHandler };
            var otherButton = config.OtherButtons?.FirstOrDefault();
            var result = new Dialog();

            Device.BeginInvokeOnMainThread(async () =>
            {
                DialogButton clicked;
                if (otherButton == null)
                {
                    var alert = new AlertArguments(config.Title, config.Message, config.OkButton?.Text, config.CancelButton?.Text);
                    if (!result.SetAndShow(() => MessagingCenter.Send(page, Page.AlertSignalName, alert), () => alert.SetResult(false)))
                        return;
                    clicked = await alert.Result.Task ? config.OkButton : config.CancelButton;
                }
                else
                {
                    var title = string.Join("\n", new[] { config.Title, config.Message }.Where(s => !string.IsNullOrEmpty(s)));
                    var buttons = new[] { config.OkButton, otherButton }.Where(b => b != null).ToList();
                    var sheet = new ActionSheetArguments(title, config.CancelButton?.Text, null, buttons.Select(b => b.Text));
                    if (!result.SetAndShow(() => MessagingCenter.Send(page, Page.ActionSheetSignalName, sheet), () => sheet.SetResult(null)))
                        return;
                    var answer = await sheet.Result.Task;
                    clicked = buttons.FirstOrDefault(b => b.Text == answer) ?? config.CancelButton;
                }

                // A dismissed dialog runs no handler, as an Android dialog closed from code.
                if (!result.Dismissed)
                    ExecuteAction(clicked, completeHandlers);
            });

            return result;
        }

        /// <summary>
        /// Order is fixed: the button's own OnClick, then the complete handlers.
        /// </summary>
        private static void ExecuteAction(DialogButton b, List<Action> completeHandlers)
        {
            if (b != null && b.OnClick != null) b.OnClick();
            foreach (var h in completeHandlers)
            {
                if (h != null) h();
            }
        }

        /// <summary>
        /// The page on top: the last modal page, else the application's main page.
        /// </summary>
        static Page CurrentPage
        {
            get
            {
                var main = Application.Current?.MainPage;
                return main?.Navigation.ModalStack.LastOrDefault() ?? main;
            }
        }
    }
}
