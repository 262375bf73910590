/*
 * Builds a summary PDF synchronously from a name, the user and the status-update confirmation
 * data, and returns a string.
 */
using prinevio.Sources.Model.StatusUpdate.Data;
using prinevio.Sources.Model.User;

namespace prinevio.Sources.Services.Pdf
{
    public interface IPdfGenerator
    {
        string GenerateSummaryPdf(string name,
                                  IPeUser user,
                                  StatusUpdateConfirmationData confirmationData);
    }
}
