/*
 * Partner apps that can be promoted, with fixed integer values 0 and 1.
 */
namespace prinevio.Sources.Pages.PromotePartnerApp
{
    public enum AppPartners
    {
        PROMOTE_PE_OFFERS = 0,
        PROMOTE_PE_EVENTS = 1,
    }
}
