/*
 * Common contract for popup actions: a single parameterless Invoke that returns nothing.
 */
namespace SeldeTo.Rating.Services.Message.Popup.Actions
{
    public interface IAction
    {
        void Invoke();
    }
}
