/*
 * Plain latitude and longitude pair for an agency. It carries no JSON attributes, and AgencyDto
 * reads it through LocationConverter.
 */
namespace prinevio.Sources.Services.Database.Synchronizer.Dto
{
    public class AgencyLocationDto
    {
        /// <summary>
        /// Constructeur
        /// </summary>
        public AgencyLocationDto()
        {
        }

        public double Latitude
        {
            get;
            set;
        }

        public double Longitude
        {
            get;
            set;
        }
    }
}
