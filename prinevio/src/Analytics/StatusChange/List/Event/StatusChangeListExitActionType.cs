/*
 * List exits: back, or one of six status-change kinds picked from the list.
 */
namespace prinevio.Sources.Analytics.StatusChange.List.Event
{
    public enum StatusChangeListExitActionType
    {
        Back,
        Absence,
        SickLeave,
        Retirement,
        Internship,
        BirthLeave,
        BackToWork
    }
}
