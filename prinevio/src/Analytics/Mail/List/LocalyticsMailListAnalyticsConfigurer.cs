/*
 * Tracks two screens that are both driven by MailListViewModel. The constructor stores the facade
 * and registers two handlers under separate keys: one tags the list and the other tags the detail
 * view of a single mail.
 */
using SeldeTo.Analytics.Providers.Localytics;
using prinevio.Sources.Pages.Mail.List;
using System.Collections.Generic;

namespace prinevio.Sources.Analytics.Mail.List
{
  public class LocalyticsMailListAnalyticsConfigurer
  {

    public const string COURRIERS_LISTE = "Liste des courriers";
    public const string COURRIERS_CONSULTATION = "Détail courrier";

    private readonly SeldeTo.Analytics.Providers.Localytics.ILocalyticsFacade _facade;

    public LocalyticsMailListAnalyticsConfigurer (SeldeTo.Analytics.Providers.Localytics.ILocalyticsFacade facade)
    {
      _facade = facade;
      Initialize();
    }

    private void Initialize ()
    {
      _facade.RegisterScreen<prinevio.Sources.Pages.Mail.List.MailListViewModel>("MailListPageTracker.pageLaunched", HandlePageLaunched);
      // Both registrations use the same view model type. Only the key string tells the list event
      // from the detail event, so each key routes to its own handler.
      _facade.RegisterScreen<prinevio.Sources.Pages.Mail.List.MailListViewModel>("MailListPageTracker.detailPageLaunched", HandleDetailPageLaunched);
    }

    public void HandlePageLaunched (MailListViewModel vm)
    {
      _facade.TagScreen(COURRIERS_LISTE);
    }

    public void HandleDetailPageLaunched (MailListViewModel vm)
    {
      _facade.TagScreen(COURRIERS_CONSULTATION);
    }
  }
}
