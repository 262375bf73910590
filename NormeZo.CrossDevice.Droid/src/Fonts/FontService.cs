/*
 * Maps an abstract font weight to an Android system font family name. Medium and Bold share one
 * family, and any other value falls back to the default family.
 */
using System.Collections.Generic;
namespace NormeZo.CrossDevice.Fonts
{
    public class FontService : IFontService
    {
        public Dictionary<FontFamilyType, string> CustomIosFonts { get; set; }

        public string GetFontFamily(FontFamilyType fontfamilyType)
        {
            switch (fontfamilyType)
            {
                case FontFamilyType.Medium:
                case FontFamilyType.Bold:
                    return "sans-serif-medium";
                case FontFamilyType.Thin:
                    return "sans-serif-light";
                case FontFamilyType.Default:
                default:
                    return "sans-serif";
            }

        }
        /// <summary>
        /// The size is ignored; the result depends only on the family type.
        /// </summary>
        public string GetFontFamily(FontFamilyType fontfamilyType, int fontSize)
        {
            return GetFontFamily(fontfamilyType);
        }
    }
} 
