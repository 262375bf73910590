/*
 * Places an inserted page before the current page, or before a page given by type or key.
 */
using System;

namespace NormeZo.Forms.Extras.Navigations.FluentNavigation
{
    public interface IInsertNavigator
    {
        void BeforeCurrent();
        void Before<T>();
        void Before(Type pageType);
        void Before(string pageKey);
    }
}
