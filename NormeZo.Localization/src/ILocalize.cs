/*
 * Exposes the current culture and a call that rebuilds it from the locale.
 */
using System.Globalization;

namespace NormeZo.Localization
{
    public interface ILocalize
    {
        CultureInfo GetCurrentCultureInfo();
        void SetLocale();
    }
}
