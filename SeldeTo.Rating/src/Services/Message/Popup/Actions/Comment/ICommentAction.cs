/*
 * Marker contract for the comment action; it adds nothing beyond Invoke.
 */
namespace SeldeTo.Rating.Services.Message.Popup.Actions.Comment
{
    public interface ICommentAction : IAction
    {
    }
}
