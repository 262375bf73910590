/*
 * Ends a range removal at a page type, key or count; includePage defaults to true.
 */
using System;

namespace NormeZo.Forms.Extras.Navigations.FluentNavigation
{
    public interface IRemoveToNavigator
    {
        void To<T>(bool includePage = true);

        void To(string pageKey, bool includePage = true);

        void To(Type pageType, bool includePage = true);

        void To(int count);
    }
}
