/*
 * Shows HTTP error popups in four forms: OK or retry, each with or without an extra action. All of
 * them take a title and a message, show a cancel button by default and return a boolean
 * asynchronously.
 */
using System.Threading.Tasks;
using SeldeTo.Core.Services.Utils;

namespace SeldeTo.Core.Services.Http
{
    public interface IHttpErrorDisplayPopupManager
    {
        Task<bool> ShowOkMessage(string title, string message, bool withCancelButton = true);

        Task<bool> ShowOkMessageWithOtherAction(string title, string message, bool withCancelButton = true);

        Task<bool> ShowRetryMessage(string title, string message, bool withCancelButton = true);

        Task<bool> ShowRetryMessageWithOtherAction(string title, string message, bool withCancelButton = true);
    }
}
