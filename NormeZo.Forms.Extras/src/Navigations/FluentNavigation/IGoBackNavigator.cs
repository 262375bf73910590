/*
 * Picks the target of a backward navigation by type, key, count, root, the previous page, or a
 * predicate over pages, types or keys; each choice returns a Task.
 */
using System;
using System.Threading.Tasks;
using Xamarin.Forms;

namespace NormeZo.Forms.Extras.Navigations.FluentNavigation
{
    public interface IGoBackNavigator
    {
        Task To<T>();

        Task To(Type pageType);

        Task To(string pageKey);

        Task ToRoot();

        Task To(int count);

        Task ToPreviousPage();

        Task To(Func<Page, bool> predicate);

        Task To(Func<Type, bool> predicate);

        Task To(Func<string, bool> predicate);
    }
}
