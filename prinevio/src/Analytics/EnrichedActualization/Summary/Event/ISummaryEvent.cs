/*
 * Declares the summary screen analytics event, with non-nullable success and error flags and back,
 * continue or edit exits.
 */
namespace prinevio.Sources.Analytics.EnrichedActualization.Summary.Event
{
    public interface ISummaryEvent : IEnrichedActualizationEvent<SummaryExitActionType>
    {
        bool IsSuccessful { get; set; }
        bool HasBeenOnError { get; set; }
    }

    public enum SummaryExitActionType
    {
        Back,
        Continue,
        Edit
    }
}
