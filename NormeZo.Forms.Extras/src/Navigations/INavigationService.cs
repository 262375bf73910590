/*
 * Non-fluent navigation API in which each operation is a single method taking its target as a page
 * key, Page, generic argument or Type. The animated flag defaults to true and replaceCurrentPage
 * defaults to false. Forward, modal and backward navigation, page removal and clearing history all
 * return Tasks. Current and the four events expose the current page's metadata and changes to
 * pages. The overloads that take a ready Page have no params array, unlike the key, generic and
 * Type forms.
 */
using System;
using System.Threading.Tasks;
using Xamarin.Forms;

namespace NormeZo.Forms.Extras.Navigations
{
    public interface INavigationService
    {
        PageMetadata Current { get; }

        event Action<NavigationEventArgs>       PageCreated;
        event Action<NavigationEventArgs>       PageRemoved;
        event Action<NavigationChangeEventArgs> PageChanging;
        event Action<NavigationChangeEventArgs> PageChanged;

        Task NavigateTo(string pageKey, bool animated = true, bool replaceCurrentPage = false, params object[] parameters);
        Task NavigateTo(Page page, bool animated = true, bool replaceCurrentPage = false);
        Task NavigateTo<T>(bool animated = true, bool replaceCurrentPage = false, params object[] parameters);
        Task NavigateTo(Type pageType, bool animated = true, bool replaceCurrentPage = false, params object[] parameters);

        Task NavigateToModal(string pageKey, bool animated = true, params object[] parameters);
        Task NavigateToModal(Page page, bool animated = true);
        Task NavigateToModal<T>(bool animated = true, params object[] parameters);
        Task NavigateToModal(Type pageType, bool animated = true, params object[] parameters);

        bool CanGoBack();
        Task GoBack(string toPageKey, bool animated = true);
        Task GoBack<T>(bool animated = true);
        Task GoBack(Type pageType, bool animated = true);
        Task GoBack(bool animated = true);
        Task GoBack(int count, bool animated = true);
        Task GoBackToRoot(bool animated = true);
        Task GoBack(Func<Page, bool> predicate, bool animated = true);
        Task GoBack(Func<Type, bool> predicate, bool animated = true);
        Task GoBack(Func<string, bool> predicate, bool animated = true);

        /// <summary>
        /// Remove overloads take a single page by index, key, Type or generic argument, or a range
        /// given by a start index and count, two keys, two Types or two generic arguments.
        /// </summary>
        Task Remove(int page);
        Task Remove(string pageKey);
        Task Remove<T>();
        Task Remove(Type pageType);
        Task Remove(int fromPage, int count);
        Task Remove(string fromPage, string toPage);
        Task Remove(Type fromPage, Type toPage);
        Task Remove<T, U>();

        /// <summary>
        /// Removes earlier pages up to the page given by key or Type; includedPage defaults to
        /// true.
        /// </summary>
        Task RemovePreviousPagesTo(string toPage, bool includedPage = true);
        Task RemovePreviousPagesTo(Type toPage, bool includedPage = true);

        Task ClearHistory();
    }
}
