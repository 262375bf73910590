/*
 * Exposes whether the common status update confirmation has a justificatory.
 */
namespace prinevio.Sources.Pages.StatusUpdate.Confirmation.Commons
{
    public interface IStatusUpdateConfirmationCommonsViewModel
    {
        bool HasJustificatory { get; }
    }
}
