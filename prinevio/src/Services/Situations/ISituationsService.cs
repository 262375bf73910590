/*
 * Fetches situations asynchronously. User interaction is on by default, and the caller can turn it
 * off.
 */
using System.Threading.Tasks;
using prinevio.Sources.Services.Situations.Dto;

namespace prinevio.Sources.Services.Situations
{
    public interface ISituationsService
    {
        Task<SituationsDto> GetSituations(bool withUserInteraction = true);
    }
}
