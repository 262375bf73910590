/*
 * Builds and shows native AlertDialogs from a DialogConfig and returns a Dialog handle.
 * ShowMessage configures an AlertDialog.Builder on the calling thread, adds views for registered
 * component types and wires the buttons to ExecuteAction. It then posts creation and display to
 * the UI thread, so the handle is returned before the dialog is visible. Dismiss is called back by
 * Dialog and also posts to the UI thread. ShowMessage, Dismiss and both posted actions first check
 * that a current activity exists and is neither finishing nor destroyed.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Runtime.CompilerServices;
using Android.App;
using Android.Content;
using Android.Views;
using Android.Widget;
using Plugin.CurrentActivity;
using NormeZo.Dialogs.Components;
using NormeZo.LoggerFacade;

namespace NormeZo.Dialogs
{
    public class DialogService : AbstractDialogService, IDialogService
    {
        private ILogger _logger = Log.ForContext<DialogService>();
        /// <summary>
        /// Keyed by exact runtime type; components whose type has no entry are skipped, with no
        /// view and no completion handler.
        /// </summary>
        private Dictionary<Type, IAndroidDialogComponentFactory> factories = new Dictionary<Type, IAndroidDialogComponentFactory>();

        public DialogService()
        {
            factories[typeof(DialogPrompt)] = new TextFieldComponentFactory();
        }

        public override IDialog ShowMessage(DialogConfig config, Action completeHandler = null)
        {
            // Returns null, not a handle, when no usable activity exists; callers must allow for
            // that.
            if (!IsActivityRunning) return null;

            Android.App.AlertDialog.Builder builder;
            if (!string.IsNullOrEmpty(config.Style))
            {
                // Resolves the style name in the app's package; GetIdentifier returns 0 when no
                // such style exists.
                int styleRes = CurrentActivity.Resources.GetIdentifier(config.Style, "style", CurrentActivity.PackageName);
                builder = new Android.App.AlertDialog.Builder(CurrentActivity, styleRes);
            }
            else
            {
                builder = new Android.App.AlertDialog.Builder(CurrentActivity);
            }

            // Not cancelable: a back press or an outside touch does not close it, so it ends
            // through a button or through Dismiss.
            builder
                .SetTitle(config.Title)
                .SetMessage(config.Message)
                .SetCancelable(false);


            var successCompleteHandlers = new List<Action>();
            if (config.Components != null && config.Components.Count > 0)
            {
                LinearLayout layout = new LinearLayout(CurrentActivity);
                layout.Orientation = Orientation.Vertical;
                layout.SetPadding(15, 15, 15, 15);

                foreach (var cc in config.Components)
                {
                    if (factories.TryGetValue(cc.GetType(), out IAndroidDialogComponentFactory factory))
                    {
                        var component = factory.Create(cc, CurrentActivity);

                        // Component handlers run only for the OK and neutral buttons, not for
                        // Cancel, so prompt text is reported only on confirmation.
                        successCompleteHandlers.Add(component.OnComplete);
                        layout.AddView(component.GetView());
                    }
                }

                builder.SetView(layout);
            }

            // Either entry may be null, and ExecuteAction skips nulls; config.OnComplete runs
            // before completeHandler.
            var completeHandlers = new List<Action>() { config.OnComplete, completeHandler };

            if (config.OkButton != null)
            {
                builder.SetPositiveButton(config.OkButton.Text, (o, e) =>
                {
                    ExecuteAction(config.OkButton, completeHandlers, successCompleteHandlers);
                });
            }

            if (config.CancelButton != null)
            {
                builder.SetNegativeButton(config.CancelButton.Text, (o, e) =>
                {
                    ExecuteAction(config.CancelButton, completeHandlers);
                });
            }

            if (config.OtherButtons != null)
            {
                var i = 0;
                foreach (var otherButton in config.OtherButtons)
                {
                    // AlertDialog has a single neutral slot, so only the first of OtherButtons is
                    // shown; later ones are counted but not added.
                    if (i == 0)
                    {
                        builder.SetNeutralButton(otherButton.Text, (o, e) =>
                        {
                            ExecuteAction(otherButton, completeHandlers, successCompleteHandlers);
                        });
                    }

                    i++;
                }
            }

            var result = new Dialog(this);
            CurrentActivity?.RunOnUiThread(() =>
    {
        // Rechecked because the activity or the handle may have changed between posting and
        // running.
        if (!IsActivityRunning) return;
            if (!result.Dismissed)
                    {
                Android.App.AlertDialog alertDialog = builder.Create();
                // Makes the soft keyboard visible when the dialog opens, for text-field
                // components.
                alertDialog.Window.SetSoftInputMode(SoftInput.StateVisible);
                result.SetAndShow(alertDialog);
            }
        });

            return result;
        }

        private static void ExecuteAction(DialogButton button, List<Action> completeHandlers, List<Action> sucessCompleteHandlers = null)
        {
            // Order: the button's own OnClick, then the component handlers, then the dialog-level
            // complete handlers.
            if (button != null && button.OnClick != null) button.OnClick();
            if (sucessCompleteHandlers != null && sucessCompleteHandlers.Count > 0)
            {
                foreach (var h in sucessCompleteHandlers)
                {
                    if (h != null) h();
                }
            }

            if (completeHandlers != null && completeHandlers.Count > 0)
            {
                foreach (var h in completeHandlers)
                {
                    if (h != null) h();
                }
            }
        }

        public void Dismiss(AlertDialog alertDialog)
        {
            if (!IsActivityRunning) return;

            
            // Failures while posting to the UI thread are logged, not thrown; exceptions inside
            // the posted action happen later and are not caught here.
            try
            {
                    CurrentActivity?.RunOnUiThread(() =>
                    {
                        if (!IsActivityRunning) return;
                        alertDialog.Dismiss();
                    });
            }
            catch (Exception e)
            {
                _logger.Error("Can't dissmiss dialog", e);
            }
        }

        static Activity CurrentActivity => CrossCurrentActivity.Current.Activity;

        /// <summary>
        /// Logs why the activity is unusable and reads it fresh from CrossCurrentActivity on each
        /// access.
        /// </summary>
        bool IsActivityRunning
        {
            get
            {
                var activity = CrossCurrentActivity.Current.Activity;
                if (activity == null)
                {
                    _logger.Info("CurrentActivity is null");
                    return false;
                }

                if (activity.IsFinishing || activity.IsDestroyed)
                {
                    _logger.Info("Activity is finishing or destroyed");
                    return false;
                }

                return true;
            }
        }
    }
}
