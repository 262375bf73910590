/*
 * Gives a page exit result typed data by hiding the base Data, while still passing that data to
 * the base.
 */
namespace prinevio.Sources.Pages.Utils
{
    public class PageExitResult<T> : PageExitResult
    {
        public new T Data
        {
            get; private set;
        }
        public PageExitResult(PageExitResultStatus status, T data) : base(status, data)
        {
            Data = data;
        }
    }
}
