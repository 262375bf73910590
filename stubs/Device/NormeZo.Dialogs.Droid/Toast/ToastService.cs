// Stand-in phone class for NormeZo.Dialogs.Droid's Android ToastService (Toast/ToastService.cs): the same class, name
// and namespace. Android shows the message at the bottom of the screen for a short or long time; the
// stand-in phone raises each toast as the Shown event, which the phone prints on its text screen.
using System;
using NormeZo.LoggerFacade;

namespace NormeZo.Dialogs.Toast
{
    public class ToastService : IToastService
    {
        private readonly ILogger Logger = Log.ForContext<ToastService>();

        public static event EventHandler<string> Shown;

        public void Show(string message, int displayTime = 1, MaskType maskType = MaskType.None)
        {
            Logger.Info("ToastService->Show : message={0} displayTime={1}", message, displayTime);
            Shown?.Invoke(null, message);
        }
    }
}
