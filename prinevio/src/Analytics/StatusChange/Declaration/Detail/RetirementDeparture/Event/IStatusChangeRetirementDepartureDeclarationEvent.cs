using prinevio.Sources.Analytics.Event;

namespace prinevio.Sources.Analytics.StatusChange.Declaration.Detail.RetirementDeparture.Event
{
    /// <summary>
    /// Event of the retirement departure declaration page.
    /// </summary>
    public interface IStatusChangeRetirementDepartureDeclarationEvent : IEvent<StatusChangeRetirementDepartureDeclarationExitActionType>
    {
    }
}
