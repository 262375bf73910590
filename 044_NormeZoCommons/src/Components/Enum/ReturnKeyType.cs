namespace NormeZo.Commons.Components.Enum
{
    /// <summary>
    /// Label of the keyboard's return key; Default keeps the platform's own.
    /// </summary>
    public enum ReturnKeyType
    {
        Default,
        SEARCH,
        DONE,
    }
}
