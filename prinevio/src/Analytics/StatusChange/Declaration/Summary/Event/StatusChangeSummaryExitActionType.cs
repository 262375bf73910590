/*
 * Status-change summary screen exits: back or continue.
 */
namespace prinevio.Sources.Analytics.StatusChange.Declaration.Summary.Event
{
    public enum StatusChangeSummaryExitActionType
    {
        Back,
        Continue
    }
}
