namespace NormeZo.UIComponents.Controls.Buttons.Internals
{
    /// <summary>
    /// Decorations for a button; None means no decoration.
    /// </summary>
    public enum ButtonType
    {
        Arrow,
        Download,
        ExternalLink,
        None,
        // The variants the app's pages name; they draw no decoration of their own.
        Default,
        Primary,
        Fourth,
        Icon
    }
}
