namespace NormeZo.Commons.Components.Enum
{
    /// <summary>
    /// Label of the keyboard's return key; Default keeps the platform's own. Done is another name
    /// of DONE.
    /// </summary>
    public enum ReturnKeyType
    {
        Default,
        SEARCH,
        DONE,
        Normal,
        Go,

        Done = DONE,
    }
}
