namespace NormeZo.Commons.Behaviors
{
    /// <summary>
    /// Part of the Commons library the app imports; nothing in it is in use.
    /// </summary>
    [System.Runtime.CompilerServices.CompilerGenerated]
    internal static class NamespaceDoc
    {
    }
}
