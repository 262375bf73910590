/*
 * Ranks loading requests; equal or higher takes over the title.
 */
namespace NormeZo.Dialogs.Loading
{
    public enum LoadingPriority
    {
        LOW = 0, NORMAL = 1, HIGH = 2, BusinessHigh = 3
    }
}
