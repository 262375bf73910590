/*
 * Exposes an integer version number for types that implement it.
 */
namespace NormeZo.Net.OAuth2
{
    public interface IVersioned
    {
        int Version { get; }
    }
}
