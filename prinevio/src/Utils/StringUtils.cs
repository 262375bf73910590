/*
 * French text helpers: one picks the elided or full form of "de" before a word, and one formats
 * gender-dependent resource strings by passing each gender as a one-letter code.
 */
using System.Collections.Generic;
using System.Linq;
using NormeZo.Utils.Extensions.Strings;
using NormeZo.Utils.Formaters;
using prinevio.Sources.Model.User.Enum;

namespace prinevio.Sources.Utils
{
    public class StringUtils
    {
        private static Dictionary<Gender, object> _gendersAsInitials = new Dictionary<Gender, object>
        {
            { Gender.MALE, 'M' },
            { Gender.FEMALE, 'F' },
            { Gender.UNKNOWN, 'U'}
        };
        public static string PrefixOfInFrench(string stringToPrefix)
        {
            string startingWithWowles = null;
            // Example: "agence" gives "d'agence" and "ville" gives "de ville".
            if (stringToPrefix.StartsWithVowel())
            {
                startingWithWowles = string.Format("d'{0}", stringToPrefix);
            } else
            {
                startingWithWowles = string.Format("de {0}", stringToPrefix);
            }
            return startingWithWowles;
        }

        public static string FormatGenderString(string appResourceKey, params Gender[] genderParams)
        {
            // Each gender becomes a boxed char 'M', 'F' or 'U'; a value absent from the map throws
            // KeyNotFoundException.
            var gendersAsInitialParams = (genderParams.Select((Gender g) =>
            {
                return _gendersAsInitials[g];
            })).ToArray();

            return GenderStringFormatter.Format(appResourceKey, gendersAsInitialParams);
        }
    }
}
