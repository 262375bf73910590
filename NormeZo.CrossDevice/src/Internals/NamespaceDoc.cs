namespace NormeZo.CrossDevice.Internals
{
    /// <summary>
    /// Internal helpers of the platform device services; the neutral code imports this namespace, and nothing in it is in use.
    /// </summary>
    [System.Runtime.CompilerServices.CompilerGenerated]
    internal static class NamespaceDoc
    {
    }
}
