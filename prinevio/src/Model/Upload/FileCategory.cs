/*
 * Kinds of uploaded file; Unknow is zero, so Image, Pdf and Text are 1, 2 and 3.
 */
namespace prinevio.Sources.Model.Upload
{
    public enum FileCategory
    {
        Unknow = 0,
        Image,
        Pdf,
        Text
    }
}
