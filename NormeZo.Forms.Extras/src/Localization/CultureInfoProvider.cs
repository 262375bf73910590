/*
 * Holds the app-wide culture for translations: a settable value that falls back to the French
 * culture whenever none is set, so assigning null restores the default.
 */
using System.Globalization;

namespace NormeZo.Forms.Extras.Localization
{
    public static class CultureInfoProvider
    {
        private static CultureInfo _current;

        public static CultureInfo Current
        {
            get
            {
                if (_current == null)
                {
                    return _default;
                }
                return _current;
            }
            set
            {
                _current = value;
            }
        }

        static readonly CultureInfo _default = new CultureInfo("fr");
    }


}
