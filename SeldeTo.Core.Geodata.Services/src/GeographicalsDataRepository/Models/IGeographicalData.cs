using SeldeTo.Core.Geodata.Services.GeographicalsDataRepository.Models.Enums;

namespace SeldeTo.Core.Geodata.Services.GeographicalsDataRepository.Models
{
    /// <summary>
    /// A named geographical record (region, department, city).
    /// </summary>
    public interface IGeographicalData
    {
        /// <summary>
        /// Type of geographical data
        /// </summary>
        GeographicTypeEnum Type { get; }
    }
}
