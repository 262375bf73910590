/*
 * Converts the deaf-help option to and from the numeric DTO value, with None represented as null.
 */
using prinevio.Sources.Model.AppointmentMaking.Data;
using NormeZo.Utils.Converters;

namespace prinevio.Sources.Services.AppointmentMaking.Assemblers.Enums
{
    public static class DeafHelpAssistanceAssembler
    {
        /// <summary>
        /// None has no entry in this table, so both directions handle it before consulting the
        /// mapper.
        /// </summary>
        private static readonly TwoWayMapper<DeafHelpAssistance, long> _deafHelpAssistanceMapper =
            new TwoWayMapper<DeafHelpAssistance, long>
            {
                {DeafHelpAssistance.MagneticLoop, 1},
                {DeafHelpAssistance.Transcription, 2},
            };


        public static long? ToDtoValue(DeafHelpAssistance deafHelpAssistance)
        {
            // None becomes null rather than a number, so MagneticLoop gives 1, Transcription gives
            // 2, and None gives no value.
            if (deafHelpAssistance == DeafHelpAssistance.None) return null;
            return _deafHelpAssistanceMapper.To(deafHelpAssistance);
        }

        public static DeafHelpAssistance FromDtoValue(long? dtoValue)
        {
            if (!dtoValue.HasValue) return DeafHelpAssistance.None;
            // Absent values and unknown numbers, such as 3, both come back as None.
            return _deafHelpAssistanceMapper.FromOrDefault(dtoValue.Value, DeafHelpAssistance.None);
        }
    }
}
