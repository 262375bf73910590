/*
 * Fetches a user's compensation data, authenticating with the user's full credentials.
 */
using System.Threading.Tasks;
using prinevio.Sources.Services.Compensation.Dto;
using prinevio.Sources.Model.User;

namespace prinevio.Sources.Services.Compensation
{
    public interface ICompensationService
    {
        Task<CompensationResponseDto> GetCompensation(PeFullCredentials fullCredentials);
    }
}
