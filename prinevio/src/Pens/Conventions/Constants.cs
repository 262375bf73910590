namespace Pens.Conventions
{
    /// <summary>
    /// Naming conventions shared by the app's shared code.
    /// </summary>
    public static class Constants
    {
        /// <summary>
        /// Prefixes of the keys of the application's styles: a key is the prefix, a hyphen and the
        /// style's name.
        /// </summary>
        public static class Styles
        {
            /// <summary>
            /// Styles of views (labels, buttons, bars, fields...).
            /// </summary>
            public const string CSS_STYLE = "Css";

            /// <summary>
            /// Styles that only choose a font.
            /// </summary>
            public const string FONT_FAMILY_STYLE = "FontFamily";
        }
    }
}
