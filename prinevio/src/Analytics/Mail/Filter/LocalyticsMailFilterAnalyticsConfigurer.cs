/*
 * Tags the mail filter screen in Localytics. Construction saves the facade and registers
 * HandlePageLaunched under the mail filter page key, and the handler sends
 * COURRIERS_FILTRAGE_LISTE without reading the MailFilterViewModel it gets.
 */
using SeldeTo.Analytics.Providers.Localytics;
using prinevio.Sources.Pages.Mail.Filter;

namespace prinevio.Sources.Analytics.Mail.Filter
{
  public class LocalyticsMailFilterAnalyticsConfigurer
  {

    public const string COURRIERS_FILTRAGE_LISTE = "Filtre courriers";

    private readonly SeldeTo.Analytics.Providers.Localytics.ILocalyticsFacade _facade;

    public LocalyticsMailFilterAnalyticsConfigurer (SeldeTo.Analytics.Providers.Localytics.ILocalyticsFacade facade)
    {
      _facade = facade;
      Initialize();
    }

    private void Initialize ()
    {
      _facade.RegisterScreen<prinevio.Sources.Pages.Mail.Filter.MailFilterViewModel>("MailFilterPageTracker.pageLaunched", HandlePageLaunched);
    }

    public void HandlePageLaunched (MailFilterViewModel vm)
    {
      _facade.TagScreen(COURRIERS_FILTRAGE_LISTE);
    }
  }
}
