namespace NormeZo.Commons.Components.Enum
{
    /// <summary>
    /// When the right icon of a select button shows, depending on its text.
    /// </summary>
    public enum RightIconVisibilityMode
    {
        ALWAYS,
        NEVER,
        WHILE_EMPTY,
        UNLESS_EMPTY,
    }
}
