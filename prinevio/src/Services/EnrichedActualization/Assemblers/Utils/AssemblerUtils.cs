/*
 * Translates MyJobSearch attribute type codes between their wire strings and the AttributeType
 * enum, in both directions, from one shared table. A null string or an unlisted code becomes
 * UNKNOWN. Going back, UNKNOWN becomes null, and so does any value missing from the table, so
 * UNKNOWN needs no row of its own.
 */
using prinevio.Sources.Model.EnrichedActualization.Data.MyJobSearchReferential.Enums;
using NormeZo.Utils.Converters;

namespace prinevio.Sources.Services.EnrichedActualization.Assemblers.Utils
{
    public static class AssemblerUtils
    {
        /// <summary>
        /// One table serves both directions, so adding a row makes that code both readable and
        /// writable.
        /// </summary>
        public static readonly TwoWayMapper<string, AttributeType> MyJobSearchAttributTypeMapper =
            new TwoWayMapper<string, AttributeType>
            {
                { "CHECKBOX", AttributeType.CHECKBOX },
                { "DOUBLE_INTITULE", AttributeType.DOUBLE_TEXT },
                { "INTITULE", AttributeType.TEXT },
                { "INTITULE_PERIODE", AttributeType.TEXT_PERIOD },
                { "NOMBRE", AttributeType.NUMBER },
                { "NOMBRE_PRECHARGE", AttributeType.PRELOADED_NUMBER },
                { "NON_AFFICHE_PRECHARGE", AttributeType.HIDDEN_PRELOADED },
                { "PERIODE", AttributeType.PERIOD }
            };

        public static AttributeType ToMyJobSearchAttributeType(string myJobSearchAttributeTypeCode)
        {
            if (myJobSearchAttributeTypeCode == null)
            {
                return AttributeType.UNKNOWN;
            }

            return MyJobSearchAttributTypeMapper.ToOrDefault(myJobSearchAttributeTypeCode, AttributeType.UNKNOWN);
        }

        public static string FromMyJobSearchAttributeType(AttributeType myJobSearchAttributeTypeCode)
        {
            // UNKNOWN short-circuits to null. For example, TEXT gives 'INTITULE' but UNKNOWN gives
            // null.
            if (myJobSearchAttributeTypeCode == AttributeType.UNKNOWN)
            {
                return null;
            }

            return MyJobSearchAttributTypeMapper.FromOrDefault(myJobSearchAttributeTypeCode, null);
        }
    }
}
