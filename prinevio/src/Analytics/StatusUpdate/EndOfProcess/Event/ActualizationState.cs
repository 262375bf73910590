/*
 * Marks an actualization as new or as an edit, for end-of-process analytics.
 */
namespace prinevio.Sources.Analytics.StatusUpdate.EndOfProcess.Event
{
    public enum ActualizationState
    {
        New,
        Edit
    }
}
