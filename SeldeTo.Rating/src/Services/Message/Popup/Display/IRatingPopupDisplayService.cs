/*
 * Shows the rating popup and wires its buttons to the given delegate's actions.
 */
namespace SeldeTo.Rating.Services.Message.Popup.Display
{
    public interface IRatingPopupDisplayService
    {
        void Show(IRatingPopupDelegate builder);
    }
}
