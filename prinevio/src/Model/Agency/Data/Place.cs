using prinevio.Sources.Model.Agency.Enum;

namespace prinevio.Sources.Model.Agency.Data
{
    /// <summary>
    /// Defines the data that represent a place
    /// </summary>
    public class Place
    {
        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="type">The place type</param>
        /// <param name="countyCode">The county code</param>
        /// <param name="postalCode">The postal code</param>
        /// <param name="countyLabel">The county label</param>
        /// <param name="districtCode">The district code</param>
        /// <param name="districtLabel">The district label</param>
        /// <param name="townCode">The town code</param>
        /// <param name="townLabel">The town label</param>
        public Place(PlaceType type, string countyCode = "", string postalCode = "", string countyLabel = "", string districtCode = "", string districtLabel = "", string townCode = "", string townLabel = "")
        {
            // Every label defaults to an empty string, so UsualName is empty, not null, unless
            // null is passed in explicitly.
            Type = type;
            CountyCode = countyCode;
            PostalCode = postalCode;
            CountyLabel = countyLabel;
            DistrictCode = districtCode;
            DistrictLabel = districtLabel;
            TownCode = townCode;
            TownLabel = townLabel;

            // Computed once from the fields above, which must all be set first. Because the fields
            // are read-only, it never goes stale.
            UsualName = BuildUsualName();
        }

        /// <summary>
        /// The place type
        /// </summary>
        public PlaceType Type { get; }

        /// <summary>
        /// The county code
        /// </summary>
        public string CountyCode { get; }

        /// <summary>
        /// The postal code
        /// </summary>
        public string PostalCode { get; }

        /// <summary>
        /// The county label
        /// </summary>
        public string CountyLabel { get; }

        /// <summary>
        /// The district code
        /// </summary>
        public string DistrictCode { get; }

        /// <summary>
        /// The district label
        /// </summary>
        public string DistrictLabel { get; }

        /// <summary>
        /// The town code
        /// </summary>
        public string TownCode { get; }

        /// <summary>
        /// The town label
        /// </summary>
        public string TownLabel { get; }

        /// <summary>
        /// The usual name based on the place type
        /// </summary>
        public string UsualName { get; }

        /// <summary>
        /// Build the usual name based on the place type
        /// </summary>
        /// <returns> the usual name</returns>
        private string BuildUsualName()
        {
            switch (Type)
            {
                // A county uses its own label, for example CountyLabel "Gironde" gives "Gironde".
                case PlaceType.County:
                    return CountyLabel;
                // A district uses its label when present and falls back to the town label when the
                // district label is empty or null.
                case PlaceType.District:
                    if (!string.IsNullOrEmpty(DistrictLabel))
                        return DistrictLabel;

                    if (string.IsNullOrEmpty(DistrictLabel))
                        return TownLabel;

                    return string.Empty;
                // Every other place type has an empty usual name, which is what search results
                // then display.
                default:
                    return string.Empty;
            }
        }
    }
}
