/*
 * Single-period declaration screen exits: back or continue.
 */
namespace prinevio.Sources.Analytics.StatusChange.Declaration.Detail.SinglePeriod.Event
{
    public enum StatusChangeSinglePeriodDeclarationExitActionType
    {
        Back,
        Continue
    }
}
