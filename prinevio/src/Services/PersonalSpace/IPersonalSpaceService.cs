/*
 * Fetches the user's full personal space information using login credentials.
 */
using SeldeTo.Core.Model;
using prinevio.Sources.Services.PersonalSpace.Dto;
using System.Threading.Tasks;

namespace prinevio.Sources.Services.PersonalSpace
{
    public interface IPersonalSpaceService
    {
        Task<PersonalSpaceInfoDto> GetFullInformation(ILoginCredentials credentials);
    }
}
