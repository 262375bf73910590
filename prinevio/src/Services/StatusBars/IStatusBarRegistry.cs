/*
 * Maps status bar configurations to page keys or life cycle states. IsRegistered lets callers
 * check a page key before asking Resolve for that key's configuration.
 */
using SeldeTo.Core.Services.LifeCycleState;

namespace prinevio.Sources.Services.StatusBars
{
    public interface IStatusBarRegistry
    {
        void RegisterStatusBarStyleForPage(
            string pageKey,
            StatusBarConfiguration statusBarConfig);

        void RegisterStatusBarStyleForLifeCycleState(
            ILifeCycleState lifeCycleState,
            StatusBarConfiguration statusBarConfig);

        bool IsRegistered(string pageKey);

        StatusBarConfiguration Resolve(string pageKey);
    }
}
