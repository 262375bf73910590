using System.Collections.Generic;

namespace NormeZo.CrossDevice.Fonts
{
    public interface IFontService
    {
        /// <summary>
        /// Font family names to use on iOS in place of the system ones.
        /// </summary>
        Dictionary<FontFamilyType, string> CustomIosFonts { get; set; }

        string GetFontFamily(FontFamilyType fontfamilyType);
    }
}
