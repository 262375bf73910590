/*
 * Maps an exception to a message key rather than to display text.
 */
using System;

namespace SeldeTo.Core.Services.Http
{
    public interface IHttpErrorMessageManager
    {
        string FindMessageKey(Exception ex);
    }
}
