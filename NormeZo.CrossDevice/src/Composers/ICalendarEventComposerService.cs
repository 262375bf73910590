namespace NormeZo.CrossDevice.Composers
{
    /// <summary>
    /// Device calendar composer, registered in the container by the app.
    /// </summary>
    public interface ICalendarEventComposerService
    {
    }
}
