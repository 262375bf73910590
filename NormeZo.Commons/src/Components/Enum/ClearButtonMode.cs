namespace NormeZo.Commons.Components.Enum
{
    /// <summary>
    /// When an entry shows its clear button. Never and WhileEditing are other names
    /// of NEVER and WHILE_EDITING.
    /// </summary>
    public enum ClearButtonMode
    {
        ALWAYS,
        NEVER,
        WHILE_EDITING,
        UNLESS_EDITING,

        Never = NEVER,
        WhileEditing = WHILE_EDITING,
    }
}
