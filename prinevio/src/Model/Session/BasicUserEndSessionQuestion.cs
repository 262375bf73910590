using System.Threading.Tasks;
using prinevio.Sources.Res;
using NormeZo.Dialogs;

namespace prinevio.Sources.Model.Session
{
    /// <summary>
    /// Asks the user whether to end a basic session using the log out popup texts.
    /// </summary>
    public class BasicUserEndSessionQuestion : IBasicUserEndSessionQuestion
    {
        private readonly IDialogManager _dialogManager;

        public BasicUserEndSessionQuestion(IDialogManager dialogManager)
        {
            _dialogManager = dialogManager;
        }

        public async Task<bool> Ask()
        {
            // The priority is the dialog's, not a time; the returned flag is passed through
            // unchanged.
            var result = await _dialogManager.ShowMessageAsync(
                message: AppResources.PopupLogOutMessage,
                title: AppResources.PopupLogOutTitle,
                okButtonText: AppResources.PopupLogOutButtonOkLabel,
                cancelButtonText: AppResources.PopupLogOutButtonCancelLabel,
                priority: 1000
            );
            return result;
        }
    }
}
