/*
 * Sends the fixed screen name MON_CONSEILLER_CONTACTER to Localytics for the agent page. The
 * constructor keeps the facade and registers HandlePageLaunched under the agent page key, and the
 * handler's view model argument is never read.
 */
using SeldeTo.Analytics.Providers.Localytics;
using prinevio.Sources.Pages.Agent;

namespace prinevio.Sources.Analytics.Agent
{
  public class LocalyticsAgentAnalyticsConfigurer
  {
    public const string MON_CONSEILLER_CONTACTER = "Mon conseiller";

    private readonly SeldeTo.Analytics.Providers.Localytics.ILocalyticsFacade _facade;

    public LocalyticsAgentAnalyticsConfigurer (SeldeTo.Analytics.Providers.Localytics.ILocalyticsFacade facade)
    {
      _facade = facade;
      Initialize();
    }

    private void Initialize ()
    {
      _facade.RegisterScreen<prinevio.Sources.Pages.Agent.AgentViewModel>("AgentPageTracker.pageLaunched", HandlePageLaunched);
    }

    public void HandlePageLaunched (AgentViewModel vm)
    {
      _facade.TagScreen(MON_CONSEILLER_CONTACTER);
    }
  }
}
