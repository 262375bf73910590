/*
 * Shows a partner-app promotion page, modal or not, and returns an int result.
 */
using System.Threading.Tasks;

namespace prinevio.Sources.Services.PromotePartnerApp
{
    public interface IAppPromoter
    {
        Task<int> ShowAppPage(bool modal = false);
    }
}
