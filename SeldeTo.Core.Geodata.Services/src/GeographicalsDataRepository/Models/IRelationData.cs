namespace SeldeTo.Core.Geodata.Services.GeographicalsDataRepository.Models
{
    /// <summary>
    /// A link table row between two kinds of geographical records.
    /// </summary>
    public interface IRelationData
    {
    }
}
