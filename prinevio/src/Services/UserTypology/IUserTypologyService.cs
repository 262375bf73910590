/*
 * Fetches the user typology asynchronously as one UserTypologyResponseDto.
 */
using System.Threading.Tasks;
using prinevio.Sources.Services.UserTypology.Dto;

namespace prinevio.Sources.Services.UserTypology
{
    public interface IUserTypologyService
    {
        Task<UserTypologyResponseDto> GetUserTypology();
    }
}
