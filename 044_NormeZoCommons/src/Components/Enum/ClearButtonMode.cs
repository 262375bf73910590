namespace NormeZo.Commons.Components.Enum
{
    /// <summary>
    /// When an entry shows its clear button. Never is another name of NEVER.
    /// </summary>
    public enum ClearButtonMode
    {
        ALWAYS,
        NEVER,
        WHILE_EDITING,
        UNLESS_EDITING,

        Never = NEVER,
    }
}
