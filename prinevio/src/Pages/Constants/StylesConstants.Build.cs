using Xamarin.Forms;
using DotNetConstants = Pens.Conventions.Constants;

namespace prinevio.Sources.Pages.Constants
{
    public static partial class StylesConstants
    {
        #region Partner apps

        public static readonly Style MY_OFFERS_FILLED_BUTTON = BuildStyle(Application.Current.Resources, $"{DotNetConstants.Styles.CSS_STYLE}-{nameof(MY_OFFERS_FILLED_BUTTON)}");

        public static readonly Style MY_OFFERS_BORDER_BUTTON = BuildStyle(Application.Current.Resources, $"{DotNetConstants.Styles.CSS_STYLE}-{nameof(MY_OFFERS_BORDER_BUTTON)}");

        public static readonly Style PE_EVENTS_BORDER_BUTTON = BuildStyle(Application.Current.Resources, $"{DotNetConstants.Styles.CSS_STYLE}-{nameof(PE_EVENTS_BORDER_BUTTON)}");

        #endregion

        #region Onboarding

        public static readonly Style SKIP_BUTTON = BuildStyle(Application.Current.Resources, $"{DotNetConstants.Styles.CSS_STYLE}-{nameof(SKIP_BUTTON)}");

        public static readonly Style ONBOARDING_TITLE_STYLE = BuildStyle(Application.Current.Resources, $"{DotNetConstants.Styles.CSS_STYLE}-{nameof(ONBOARDING_TITLE_STYLE)}");

        #endregion

        /// <summary>
        /// The style the resources hold under the key. A key the resources don't hold gives no
        /// style, so the view keeps its own look.
        /// </summary>
        private static Style BuildStyle(ResourceDictionary resources, string key)
        {
            return resources.TryGetValue(key, out var style) ? style as Style : null;
        }

        /// <summary>
        /// Where the styles are read from. They are read when this class is first used, which may
        /// come before the Forms application exists: the platform builds the container (AppInit,
        /// whose configuration already asks for styles) before it creates the application. So
        /// the styles are the app's style dictionary, which needs no running application.
        /// </summary>
        private static class Application
        {
            public static readonly StyleResources Current = new StyleResources();
        }

        private sealed class StyleResources
        {
            public readonly ResourceDictionary Resources = new AppStyles();
        }
    }
}
