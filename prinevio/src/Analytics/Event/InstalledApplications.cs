/*
 * Records which of a fixed set of companion applications the device can open, and renders them as
 * one attribute string.
 */
using System.Collections.Generic;
using System.Linq;
using NormeZo.CrossDevice;

namespace prinevio.Sources.Analytics.Event
{
    public class InstalledApplications
    {
        internal static readonly IDictionary<string, string> APPLICATIONS_MAPPING = new Dictionary<string, string> {
            // Full packages sequences for applications
            { "com.seldeto.seldetoevenements", "Evenements" },
            { "com.seldeto.formation", "MaFormation" },
            { "com.seldeto.pemobile", "MesOffres" }
        };

        private const string VALUES_SEPARATOR = "-";
        /// <summary>
        /// SortedSet keeps the names ordered and unique, so the joined string does not depend on
        /// dictionary order. For example, if MaFormation and Evenements can be opened, ToString
        /// gives "Evenements-MaFormation".
        /// </summary>
        private readonly SortedSet<string> _values = new SortedSet<string>();

        public IEnumerable<string> Values => _values;

        public void Update(IDeviceService deviceService)
        {
            // Clearing first drops applications that could be opened in an earlier call but no
            // longer can.
            _values.Clear();

            foreach (KeyValuePair<string, string> pair in APPLICATIONS_MAPPING)
            {
                if (deviceService.CanOpenApplication(pair.Key))
                {
                    _values.Add(pair.Value);
                }
            }
        }

        public override string ToString()
        {
            if (Values.Any())
            {
                return string.Join(VALUES_SEPARATOR, Values);
            }

            // Returned when no application matched or Update has not run yet.
            return "N/A";
        }
    }
}
