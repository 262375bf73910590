/*
 * Page exit outcomes: Ok, Canceled or GoBackRequired.
 */
namespace prinevio.Sources.Pages.Utils
{
    public enum PageExitResultStatus
    {
        Ok,
        Canceled,
        GoBackRequired,
    }
}
