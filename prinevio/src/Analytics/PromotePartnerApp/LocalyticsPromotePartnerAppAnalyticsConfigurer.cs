/*
 * Tags the partner app promotion page in Localytics with a name chosen from the partner the view
 * model currently holds. The constructor stores the facade and registers HandlePageLaunched under
 * the promotion page key.
 */
using SeldeTo.Analytics.Providers.Localytics;
using prinevio.Sources.Pages.PromotePartnerApp;

namespace prinevio.Sources.Analytics.PromotePartnerApp
{
  public class LocalyticsPromotePartnerAppAnalyticsConfigurer
  {
    public const string PROMOTE_PARTNER_PE_EVENEMENT = "Auto promo Evennement";

    public const string PROMOTE_PARTNER_PE_MES_OFFRES = "Auto promo Mes offres";

    private readonly SeldeTo.Analytics.Providers.Localytics.ILocalyticsFacade _facade;

    public LocalyticsPromotePartnerAppAnalyticsConfigurer (SeldeTo.Analytics.Providers.Localytics.ILocalyticsFacade facade)
    {
      _facade = facade;
      Initialize();
    }

    private void Initialize ()
    {
      _facade.RegisterScreen<prinevio.Sources.Pages.PromotePartnerApp.PromotePartnerAppViewModel>("PromotePartnerAppPageTracker.pageLaunched", HandlePageLaunched);
    }

    public void HandlePageLaunched (PromotePartnerAppViewModel vm)
    {
      // PROMOTE_PE_EVENTS maps to PROMOTE_PARTNER_PE_EVENEMENT and PROMOTE_PE_OFFERS maps to
      // PROMOTE_PARTNER_PE_MES_OFFRES. Any other partner value sends no tag.
      if (vm.CurrentAppPartner == AppPartners.PROMOTE_PE_EVENTS)
      {
        _facade.TagScreen(PROMOTE_PARTNER_PE_EVENEMENT);
      }
      else if (vm.CurrentAppPartner == AppPartners.PROMOTE_PE_OFFERS)
      {
        _facade.TagScreen(PROMOTE_PARTNER_PE_MES_OFFRES);
      }
    }
  }
}
