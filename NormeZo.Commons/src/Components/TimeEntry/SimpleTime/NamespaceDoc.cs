namespace NormeZo.Commons.Components.TimeEntry.SimpleTime
{
    /// <summary>
    /// Part of the Commons library the app imports; nothing in it is in use.
    /// </summary>
    [System.Runtime.CompilerServices.CompilerGenerated]
    internal static class NamespaceDoc
    {
    }
}
