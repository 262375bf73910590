/*
 * Forces a given status bar configuration or reapplies the current one.
 */
namespace prinevio.Sources.Services.StatusBars
{
    public interface IStatusBarPilotService
    {
        void ForceStatusBarConfiguration(StatusBarConfiguration configuration);
        void ForceRefreshCurrentStatusBarConfiguration();
    }
}
