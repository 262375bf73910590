/*
 * Two page interfaces that each return a navigation bar, one plain and one with a subtitle; since
 * their GetNavigationBar methods differ only by return type, a page implementing both must
 * implement one explicitly.
 */
using SeldeTo.Core.Component;
using prinevio.Sources.Pages.Component;

namespace prinevio.Sources.Pages
{
    public interface IPageWithNavigationBar
    {
        NavigationBar GetNavigationBar();
    }

    public interface IPageWithNavigationBarWithSubtitle
    {
        NavigationBarWithSubtitle GetNavigationBar();
    }
}
