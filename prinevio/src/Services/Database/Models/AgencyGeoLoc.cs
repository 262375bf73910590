/*
 * Row model for an agency's id and coordinates; Distance has no column attribute, unlike the other
 * three properties.
 */
using SQLite.Net.Attributes;

namespace prinevio.Sources.Services.Database.Models
{
    public class AgencyGeoLoc : IGeoPositionned
    {
        public AgencyGeoLoc()
        {
        }

        [Column("id")]
        public string Id { get; set; }

        [Column("latitude")]
        public double Latitude { get; set; }

        [Column("longitude")]
        public double Longitude { get; set; }
        public double Distance { get; set; }
    }
}
