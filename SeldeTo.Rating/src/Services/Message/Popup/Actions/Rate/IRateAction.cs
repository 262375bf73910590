/*
 * Rate action whose store address the caller sets before calling Invoke.
 */
namespace SeldeTo.Rating.Services.Message.Popup.Actions.Rate
{
    public interface IRateAction : IAction
    {
        string StoreUrl { get; set; }
    }
}
