/*
 * Holds a CultureInfo built from a locale name fixed at construction, "fr" unless another is
 * given.
 */
using System.Globalization;

namespace NormeZo.Localization
{
    public class DefaultLocalize : ILocalize
    {
        public const string DEFAULT_LOCALE = "fr";
        
        private CultureInfo _cultureInfo;
        private readonly string _locale;
        public DefaultLocalize(string locale = DEFAULT_LOCALE)
        {            
         
            _locale = locale;

            SetLocale(); 
        }

        public CultureInfo GetCurrentCultureInfo()
        {
            return _cultureInfo;
        }

        /// <summary>
        /// Since _locale is readonly, calling this again rebuilds an equal culture; an unknown name
        /// throws CultureNotFoundException.
        /// </summary>
        public void SetLocale()
        {
            _cultureInfo = new CultureInfo(_locale);
        }

    }
}
