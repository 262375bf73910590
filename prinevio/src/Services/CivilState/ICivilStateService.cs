/*
 * Fetches the civil state as a transfer object rather than as a model.
 */
using System.Threading.Tasks;
using prinevio.Sources.Services.CivilState.Dto;

namespace prinevio.Sources.Services.CivilState
{
    public interface ICivilStateService
    {
        Task<CivilStateDto> GetCivilState();
    }
}
