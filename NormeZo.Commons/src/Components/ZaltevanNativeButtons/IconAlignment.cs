namespace NormeZo.Commons.Components.ZaltevanNativeButtons
{
    /// <summary>
    /// Where a native button draws its icon against its text.
    /// </summary>
    public enum IconAlignment
    {
        Left,
        Center,
        Right,
        Start,
    }
}
