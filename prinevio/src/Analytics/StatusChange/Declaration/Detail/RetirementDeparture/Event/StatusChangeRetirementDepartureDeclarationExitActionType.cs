/*
 * Retirement departure declaration screen exits: back or continue.
 */
namespace prinevio.Sources.Analytics.StatusChange.Declaration.Detail.RetirementDeparture.Event
{
    public enum StatusChangeRetirementDepartureDeclarationExitActionType
    {
        Back,
        Continue,
    }
}
