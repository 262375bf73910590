/*
 * Picks a forward navigation target, either as a ready Page or as a type or key passed with extra
 * parameters.
 */
using System;
using System.Threading.Tasks;
using Xamarin.Forms;

namespace NormeZo.Forms.Extras.Navigations.FluentNavigation
{
    public interface INavigateToNavigator
    {
        Task To(Page page);

        Task To<T>(params object[] parameters);

        Task To(string pageKey, params object[] parameters);

        Task To(Type pageType, params object[] parameters);
    }
}
