using System;
using NormeZo.DI;
using NormeZo.Localization;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace SeldeTo.Core.Localization
{
    /// <summary>
    /// XAML extension giving the text of a resource key of the application resx, in the culture
    /// of the localization service; an unknown key gives the key itself.
    /// </summary>
    [ContentProperty("Text")]
    public class TranslateExtension : IMarkupExtension
    {
        public string Text { get; set; }

        public object ProvideValue(IServiceProvider serviceProvider)
        {
            if (Text == null)
            {
                return string.Empty;
            }

            var resourceManager = DependencyResolver.Current.Resolve<ILocalizationResxProvider>().ResourceManager;
            var culture = DependencyResolver.Current.Resolve<ILocalize>().GetCurrentCultureInfo();

            return resourceManager.GetString(Text, culture) ?? Text;
        }
    }
}
