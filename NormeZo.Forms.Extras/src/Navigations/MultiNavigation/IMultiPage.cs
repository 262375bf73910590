/*
 * Keeps a list of sub-pages and offers async navigation to one, removal of one, and a step back
 * that returns a Page.
 */
using System.Collections.Generic;
using System.Threading.Tasks;
using Xamarin.Forms;

namespace NormeZo.Forms.Extras.Navigations.MultiNavigation
{
    public interface IMultiPage
    {
        Task NavigateToSubPage(Page page);

        void RemoveSubPage(Page page);

        Task<Page> GoBackToPreviousSubPage();

        List<Page> SubPages { get; }
    }
}
