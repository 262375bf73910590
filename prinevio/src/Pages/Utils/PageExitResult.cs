/*
 * Immutable pair of an exit status and an optional payload, with Data null when none is given.
 */
namespace prinevio.Sources.Pages.Utils
{
    public class PageExitResult
    {
        public PageExitResultStatus Status { get; private set; }
        public object Data { get; private set; }

        public PageExitResult(PageExitResultStatus status, object data = null)
        {
            Status = status;
            Data = data;
        }
    }
}
