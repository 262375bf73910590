/*
 * Declares an asynchronous filter for a page key that receives the login navigation service and a
 * redirect callback.
 */
using System;
using System.Threading.Tasks;
using prinevio.Sources.Services.Authenticated;

namespace prinevio.Sources.Services.Pages.Filters
{
    public interface ILoginPageFilter
    {
        Task FilterOrRedirect(ILoginNavigationService nav, string pageKey, Func<Task> redirectCallback);
    }
}
