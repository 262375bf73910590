/*
 * Removes one page by index, type or key, or the previous page. From starts a range removal, and
 * its IRemoveToNavigator picks where the range ends.
 */
using System;

namespace NormeZo.Forms.Extras.Navigations.FluentNavigation
{
    public interface IRemoveNavigator
    {
        void At(int index);

        void Page<T>();

        void Page(Type pageType);

        void Page(string pageKey);

        void Previous();

        IRemoveToNavigator From<T>();

        IRemoveToNavigator From(Type pageType);

        IRemoveToNavigator From(string pageKey);

        IRemoveToNavigator From(int index);

        IRemoveToNavigator FromPrevious();
    }
}
