/*
 * Declares one asynchronous call that generates the status-update summary for a user and opens it.
 */
using System.Threading.Tasks;
using prinevio.Sources.Model.StatusUpdate.Data;
using prinevio.Sources.Model.User;

namespace prinevio.Sources.Services.Pdf
{
    public interface IPdfGeneratorService
    {
        Task GenerateAndOpenSummary(IPeUser user, StatusUpdateConfirmationData confirmationData);
    }
}
