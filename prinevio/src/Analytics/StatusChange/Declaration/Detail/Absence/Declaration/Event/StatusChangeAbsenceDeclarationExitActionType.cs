/*
 * Absence declaration screen exits: back or continue.
 */
namespace prinevio.Sources.Analytics.StatusChange.Declaration.Detail.Absence.Declaration.Event
{
    public enum StatusChangeAbsenceDeclarationExitActionType
    {
        Back,
        Continue
    }
}
