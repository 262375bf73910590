/*
 * Settable latitude, longitude and distance values for a record that has a geographic position.
 */
namespace prinevio.Sources.Services.Database.Models
{
    public interface IGeoPositionned
    {
        double Distance { get; set; }
        double Latitude { get; set; }
        double Longitude { get; set; }
    }
}
