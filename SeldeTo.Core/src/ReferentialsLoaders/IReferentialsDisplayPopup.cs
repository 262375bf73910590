/*
 * Shows a retry prompt with a title and a message and returns a boolean answer asynchronously.
 */
using System.Threading.Tasks;

namespace SeldeTo.Core.ReferentialsLoaders
{
    public interface IReferentialsDisplayPopup
    {
        Task<bool> ShowRetryMessage(string title, string message);
    }
}
