/*
 * Flattens an AnalyticsEvent into a map from string to string. Attributes are converted by runtime
 * type, and null values are dropped. Sequences are sorted and joined with "+", and a count goes
 * under the key plus " nombre". The navigation properties are added last under fixed French keys,
 * so they overwrite an attribute that has the same key.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;

namespace SeldeTo.Analytics.Providers
{
    public class AnalyticsEventPostProcessor : IAnalyticsEventPostProcessor
    {
        private const string AttributeListCountSuffix = " nombre";
        private const string AttributeListSeparator = "+";

        public IDictionary<string, string> PostProcess(AnalyticsEvent evt)
        {
            var result = new Dictionary<string, string>();

            foreach (var kvp in evt)
            {
                var value = kvp.Value;
                if (value == null)
                    continue;

                // The string case must stay ahead of IEnumerable, because string implements
                // IEnumerable. Swapped, a string would be split into characters and given a count.
                switch (value)
                {
                    case string stringValue:
                        result[kvp.Key] = stringValue;
                        break;

                    // Example: "Villes" = ["Lyon", "Brest"] yields "Villes" = "Brest+Lyon" and
                    // "Villes nombre" = "2".
                    case IEnumerable arrayValue:
                        var list = ToList(arrayValue);
                        result[kvp.Key] = string.Join(AttributeListSeparator, list);
                        result[kvp.Key + AttributeListCountSuffix] = list.Count.ToString();
                        break;

                    // EnumerableWithMetadata is not IEnumerable, so it reaches this case. When
                    // Values is null, the attribute is left out entirely.
                    case EnumerableWithMetadata enumerableWithMetadata:
                        if (enumerableWithMetadata.Values != null)
                        {
                            var wrappedValues = ToList(enumerableWithMetadata.Values);
                            result[kvp.Key] = string.Join(AttributeListSeparator, wrappedValues);

                            if (enumerableWithMetadata.IncludeCount)
                            {
                                result[kvp.Key + AttributeListCountSuffix] = wrappedValues.Count.ToString();
                            }
                        }
                        break;

                    default:
                        string formattedValue = ToString(kvp.Value);
                        if (formattedValue != null)
                            result[kvp.Key] = formattedValue;
                        break;
                }
            }

            // ExitAction is checked with IsNullOrEmpty, so a whitespace-only exit action is kept.
            // The other three fields skip whitespace-only values.
            if (!string.IsNullOrWhiteSpace(evt.EntryAction))
                result["Action d'entrée"] = evt.EntryAction;
            
            if (!string.IsNullOrEmpty(evt.ExitAction))
                result["Action de sortie"] = evt.ExitAction;

            if (!string.IsNullOrWhiteSpace(evt.SourceScreen))
                result["Source"] = evt.SourceScreen;

            if (!string.IsNullOrWhiteSpace(evt.DestinationScreen))
                result["Sortie"] = evt.DestinationScreen;

            // Zero or negative durations are left out. "0.#" keeps at most one decimal, so 2.54 s
            // becomes "2.5" and 3 s becomes "3".
            var elapsedSeconds = evt.Elapsed.TotalSeconds;
            if (elapsedSeconds > 0)
                result["Temps passé"] = elapsedSeconds.ToString("0.#", CultureInfo.InvariantCulture);

            return result;
        }

        private List<string> ToList(IEnumerable enumerable)
        {
            // Sorting makes the output independent of the input order. Null elements sort first,
            // and string.Join renders them as empty text.
            var list = enumerable.Cast<object>().Select(s => ToString(s));
            return list.OrderBy(s => s).ToList();
        }

        /// <summary>
        /// Floating-point and decimal values use the invariant culture, so 1.5 stays "1.5" under a
        /// French culture, where it would otherwise become "1,5". A null input returns null, so the
        /// caller can drop it.
        /// </summary>
        private string ToString(object s)
        {
            if (s == null)
                return null;

            switch (s)
            {
                case bool boolValue:
                    return boolValue ? "oui" : "non";
                case float floatValue:
                    return floatValue.ToString(CultureInfo.InvariantCulture);
                case double doubleValue:
                    return doubleValue.ToString(CultureInfo.InvariantCulture);
                case decimal decimalValue:
                    return decimalValue.ToString(CultureInfo.InvariantCulture);
            }

            return s.ToString();
        }
    }
}
