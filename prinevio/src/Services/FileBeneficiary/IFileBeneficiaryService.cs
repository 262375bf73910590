/*
 * Declares an asynchronous fetch of the file beneficiary as a transfer object.
 */
using System.Threading.Tasks;
using prinevio.Sources.Services.FileBeneficiary.Dto;

namespace prinevio.Sources.Services.FileBeneficiary
{
    public interface IFileBeneficiaryService
    {
        Task<FileBeneficiaryDto> GetFileBeneficiary();
    }
}
