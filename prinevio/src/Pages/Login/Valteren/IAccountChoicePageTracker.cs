/*
 * Declares a delegate type that returns a Task for a ValterenConnectionMethod result, and tracking
 * hooks for the account choice page's launch, back, confirm and change account actions.
 */
using System.Threading.Tasks;
using prinevio.Sources.Model.Session;

namespace prinevio.Sources.Pages.Login.Valteren
{
    public delegate Task AccountChoicePageExitTask(ValterenConnectionMethod result);

    public interface IAccountChoicePageTracker
    {
        void PageLaunched(AccountChoicePageViewModel vm);
        void BackClicked(AccountChoicePageViewModel vm);
        void ConfirmAccountClicked(AccountChoicePageViewModel vm);
        void ChangeAccountClicked(AccountChoicePageViewModel vm);
    }
}
