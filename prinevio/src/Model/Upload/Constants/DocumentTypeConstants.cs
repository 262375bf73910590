using System.Collections.Immutable;
using System.Linq;

namespace prinevio.Sources.Model.Upload.Constants
{
    /// <summary>
    /// Accepted upload MIME types, grouped by kind. The lists are immutable, so callers cannot
    /// alter these shared static fields.
    /// </summary>
    public static class DocumentTypeConstants
    {
        public static readonly ImmutableList<string> ImageMimeTypes = ImmutableList.Create
        (
            // image/jpeg prendre en compte la multiplicité des types mime jpeg/jpg/pjeg et jfif venant du device (voir regex dans ged)
                "image/jpeg",
                // Attention j'ai pu identifier image/png mais pas image/pjpeg qui est une mauvaise identification d'image/jpeg par le SDK . Cf. https://msdn.microsoft.com/en-us/library/system.web.mvc.fileresult.contenttype(v=VS.108).aspx
                "image/png",
                // Très probablement image/bitmap fausse également
                "image/bmp",
                "image/x-ms-bmp",
                "image/gif"
        );

        public static readonly ImmutableList<string> PdfMimeTypes = ImmutableList.Create
        (
            "application/pdf"
        );

        public static readonly ImmutableList<string> TextMimeTypes = ImmutableList.Create
        (
            // Word (identifié visiblement comme ça sur Andro/iOS)
                "application/msword",
                // Depuis Word retraduit par les devices (sur Droid, utilise le runtime OpenJDK !)
                "application/doc",
                "application/x-soffice",
                // Word récent
                "application/vnd.openxmlformats-officedocument.wordprocessingml.document",
                // OpenDocument
                "application/vnd.oasis.opendocument.text",
                // cas général TXT mais idem RTF !
                "text/plain",
                // ne devrait avoir lieu sauf si le device ne gère pas text/richt
                "text/rtf",
                // RTF générique
                "text/richtext",
                // depuis RTF pur
                "application/rtf",
                // depuis Word via RTF et les devices autres que iOS
                "application/x-rtf",
                // depuis Word via RTF et les devices autres que iOS
                "application/richtext"
        );

        /// <summary>
        /// Must stay below the three lists. Static fields initialize in textual order, so moving
        /// this up would pass null to Concat and the type initializer would throw. Order is images,
        /// PDF, then text: 5 + 1 + 11 = 17 entries, duplicates kept.
        /// </summary>
        public static readonly ImmutableList<string> AcceptedMimeTypes = ImmutableList.Create(ImageMimeTypes
            .Concat(PdfMimeTypes)
            .Concat(TextMimeTypes)
            .ToArray());
    }
}
