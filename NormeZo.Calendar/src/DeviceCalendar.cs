/*
 * Mutable description of one calendar on the device; IsDefault starts false until a caller sets
 * it.
 */
namespace NormeZo.Calendar
{
    public class DeviceCalendar
    {
        public DeviceCalendar ()
        {
            IsDefault = false;
        }

        public string Id { get; set; }

        public string Name { get; set; }

        public string AccountName { get; set; }

        public bool IsDefault { get; set; }

        public override string ToString ()
        {
            // String concatenation turns a null Id, Name or AccountName into empty text instead of
            // throwing.
            return "Id : " + Id + " - Name : " + Name + " - Account : " + AccountName + " - IsDefault : " + IsDefault;
        }
    }
}
