namespace NormeZo.CrossDevice.Fonts.Extensions
{
    /// <summary>
    /// Font family names by weight. There is no light type: the thin one is the light font.
    /// </summary>
    public static class FontServiceExtensions
    {
        public static string Regular(this IFontService fontService) => fontService.GetFontFamily(FontFamilyType.Default);

        public static string Light(this IFontService fontService) => fontService.GetFontFamily(FontFamilyType.Thin);

        public static string Medium(this IFontService fontService) => fontService.GetFontFamily(FontFamilyType.Medium);

        public static string Semibold(this IFontService fontService) => fontService.GetFontFamily(FontFamilyType.Semibold);

        public static string Bold(this IFontService fontService) => fontService.GetFontFamily(FontFamilyType.Bold);
    }
}
