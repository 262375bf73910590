namespace NormeZo.CrossDevice.Fonts
{
    /// <summary>
    /// Font weights the app asks for; each platform maps them to its own font family names.
    /// </summary>
    public enum FontFamilyType
    {
        Default,
        Thin,
        Medium,
        Semibold,
        Bold,
    }
}
