/*
 * Empty implementation of the provider interface, which declares no members.
 */
namespace NormeZo.Geolocation.Services.Geolocating.PositionProvider
{
    public class DefaultPositionProvider : IPositionProvider
    {
    }
}
