namespace SeldeTo.Core.Services.FormsPopup.PopupView
{
    /// <summary>
    /// A popup view the service can show with a retry button; it has the members of a standard
    /// popup view, its OK button being the retry one.
    /// </summary>
    public interface IRetryFormsPopupView : IFormsPopupView
    {
    }
}
