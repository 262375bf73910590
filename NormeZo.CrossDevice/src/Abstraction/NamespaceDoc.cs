namespace NormeZo.CrossDevice.Abstraction
{
    /// <summary>
    /// Shared abstractions of the device services; the app imports this namespace, and nothing in it is in use.
    /// </summary>
    [System.Runtime.CompilerServices.CompilerGenerated]
    internal static class NamespaceDoc
    {
    }
}
