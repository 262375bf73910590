/*
 * Return-to-work declaration screen exits: back or continue.
 */
namespace prinevio.Sources.Analytics.StatusChange.Declaration.Detail.ReturnToWork.Event
{
    public enum StatusChangeReturnToWorkDeclarationExitActionType
    {
        Back,
        Continue
    }
}
