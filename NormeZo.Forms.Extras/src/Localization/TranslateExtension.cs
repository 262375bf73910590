/*
 * XAML markup extension that turns the resource key in Text into its translation for the current
 * culture, using the shared default resource manager. Without Parameters it yields the translated
 * string. With Parameters it sets a StringFormatConverter built from the translation on that
 * binding and returns the binding itself, so the format is applied to the bound values.
 */
using System;
using NormeZo.Forms.Extras.Converters;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace NormeZo.Forms.Extras.Localization
{
    [ContentProperty("Text")]
    public class TranslateExtension : IMarkupExtension
    {
        public string Text { get; set; }
        public Binding Parameters { get; set; }
        public object ProvideValue(IServiceProvider serviceProvider)
        {
            if (Text == null)
            {
                return "";
            }

            string translation = GetTranslation();

            if (Parameters == null)
            {
                return translation;
            }

            Parameters.Converter = new StringFormatConverter(translation);

            return Parameters;
        }

        string GetTranslation()
        {
            var manager = LocalizationResourceManagerProvider.Default;
            var culture = CultureInfoProvider.Current;

            string result = null;
            try
            {
                // A failed lookup or a missing entry falls back to the key text itself, so an
                // untranslated key still shows on screen.
                result = manager.GetString(Text, culture);
            }
            catch
            {
                result = null;
            }

            if (result == null)
            {
                result = Text;
            }

            return result;
        }
    }
}
