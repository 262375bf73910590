// Stand-in phone class for the Android CalendarEventComposerService that NormeZo.CrossDevice.Droid's CrossDeviceService
// creates (not in the repo): the same class, name and namespace.
namespace NormeZo.CrossDevice.Composers
{
    public class CalendarEventComposerService : ICalendarEventComposerService
    {
    }
}
