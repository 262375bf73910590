namespace NormeZo.CrossDevice.LifeCycle
{
    /// <summary>
    /// Device life-cycle helpers; the app imports this namespace (and names it in XAML), and nothing in it is in use.
    /// </summary>
    [System.Runtime.CompilerServices.CompilerGenerated]
    internal static class NamespaceDoc
    {
    }
}
