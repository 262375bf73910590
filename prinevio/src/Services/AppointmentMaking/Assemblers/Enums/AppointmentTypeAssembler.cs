/*
 * Converts AppointmentType values to and from the strings used in DTOs, through one two-way table.
 */
using prinevio.Sources.Pages.Agent.AppointmentMaking.Pages.AppointmentTypeChoice;
using NormeZo.Utils.Converters;

namespace prinevio.Sources.Services.AppointmentMaking.Assemblers.Enums
{
    public static class AppointmentTypeAssembler
    {
        /// <summary>
        /// None maps to the empty string, so ToDtoValue(None) returns "" and FromDtoValue("")
        /// returns None.
        /// </summary>
        private static readonly TwoWayMapper<AppointmentType, string> _appointmentTypeMapper =
            new TwoWayMapper<AppointmentType, string>
            {
                {AppointmentType.None, ""},
                {AppointmentType.Phone, "TELEPHONE"},
                {AppointmentType.Agency, "AGENCE"},
                {AppointmentType.Visio, "VISIO"},
            };


        public static string ToDtoValue(AppointmentType appointmentType) => _appointmentTypeMapper.To(appointmentType);

        public static AppointmentType FromDtoValue(string dtoValue)
        {
            // Null is handled before the lookup. An unknown value such as "CHAT" also falls back
            // to None through FromOrDefault.
            if (dtoValue == null) return AppointmentType.None;
            return _appointmentTypeMapper.FromOrDefault(dtoValue, AppointmentType.None);
        }

    }
}
