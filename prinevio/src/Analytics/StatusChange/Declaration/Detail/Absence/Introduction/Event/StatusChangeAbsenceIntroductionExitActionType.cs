/*
 * Absence introduction screen exits: back or continue.
 */
namespace prinevio.Sources.Analytics.StatusChange.Declaration.Detail.Absence.Introduction.Event
{
    public enum StatusChangeAbsenceIntroductionExitActionType
    {
        Back,
        Continue
    }
}
