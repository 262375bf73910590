/*
 * Fluent navigation entry point: Navigate, NavigateModal, GoBack, Remove and Insert each return a
 * builder interface whose methods pick the target page. Events report page creation, removal and
 * changes. Init, inherited from IFormsNavigationAware, supplies the Xamarin.Forms INavigation.
 */
using System;
using NormeZo.Forms.Extras.Navigations.Configurations;
using Xamarin.Forms;

namespace NormeZo.Forms.Extras.Navigations.FluentNavigation
{
    public interface IFluentNavigationService : IFormsNavigationAware
    {
        PageMetadata Current { get; }

        event Action<NavigationEventArgs> PageCreated;
        event Action<NavigationEventArgs> PageRemoved;
        event Action<NavigationChangeEventArgs> PageChanging;
        event Action<NavigationChangeEventArgs> PageChanged;

        INavigateToNavigator Navigate(bool animated = true, bool replaceCurrentPage = false);

        INavigateToNavigator NavigateModal(bool animated = true);

        IGoBackNavigator GoBack(bool animated);

        IRemoveNavigator Remove();

        IInsertNavigator Insert<T>();

        IInsertNavigator Insert(string pageKey);

        IInsertNavigator Insert(Type pageType);

        IInsertNavigator Insert(Page page);

        bool CanGoBack();

        void InformNavigationPageChanged(Page toPage, Page fromPage);

        void ClearHistory();
    }
}
