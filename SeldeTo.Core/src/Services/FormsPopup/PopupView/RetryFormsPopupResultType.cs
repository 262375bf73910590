/*
 * Lists the outcomes of a retry popup. Retry is 0, so it is the default value.
 */
namespace SeldeTo.Core.Services.FormsPopup.PopupView
{
    public enum RetryFormsPopupResultType
    {
        Retry = 0,
        Cancelled,
        Other
    }
}
