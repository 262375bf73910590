/*
 * Inserts a page beneath an existing page in the non-modal navigation stack without changing which
 * page is shown. The page comes from one of three constructors: an existing instance, a type, or a
 * registered key, the last two with constructor parameters for the page factory. Each Before
 * method locates the anchor page and calls BeforePage inside Synchronized, which holds the
 * service's InsertRemoveMutex with a blocking wait.
 */
using System;
using System.Linq;
using NormeZo.Forms.Extras.Navigations.Configurations;
using NormeZo.Forms.Extras.Navigations.PageFactories;
using Xamarin.Forms;

namespace NormeZo.Forms.Extras.Navigations.FluentNavigation
{
    public class InsertNavigator : IInsertNavigator
    {
        private readonly FluentNavigationService _navigation;

        private readonly IPageFactory _factory;

        private readonly Type _pageType;

        private readonly Page _page;

        private readonly string _pageKey;

        private readonly object[] _pageParameters;

        public InsertNavigator(FluentNavigationService navigation, IPageFactory factory, Page page)
        {
            _navigation = navigation;
            _factory = factory;
            _page = page;
        }
        public InsertNavigator(FluentNavigationService navigation, IPageFactory factory, Type pageType, params object[] parameters)
        {
            _navigation = navigation;
            _factory = factory;
            _pageType = pageType;
            _pageParameters = parameters;
        }

        public InsertNavigator(FluentNavigationService navigation, IPageFactory factory, string pageKey, params object[] parameters)
        {
            _navigation = navigation;
            _factory = factory;
            _pageKey = pageKey;
            _pageParameters = parameters;
        }

        public void Before(string pageKey)
        {
            // Converts the key to its registered type and defers to Before(Type), which takes the
            // lock.
            var pageConfig = _navigation.Registry.Resolve(pageKey);

            Before(pageConfig.PageType);
        }

        public void Before(Type pageType)
        {
            Synchronized(() =>
            {
                var pageBefore = _navigation.Navigation.FindPageOfType(pageType);

                BeforePage(pageBefore);
            });
        }

        public void Before<T>()
        {
            Before(typeof(T));
        }

        public void BeforeCurrent()
        {
            Synchronized(() =>
            {
                // The last entry of NavigationStack is the page Current reports when no modal is
                // open, so the new page lands directly beneath the visible non-modal page.
                var pageBefore = _navigation.Navigation.NavigationStack.LastOrDefault();

                BeforePage(pageBefore);
            });
        }

        private void BeforePage(Page pageBefore)
        {
            // An instance given to the constructor is inserted as is, with no registry lookup and
            // no PageCreated event.
            if (_page != null)
            {
                _navigation.Navigation.InsertPageBefore(_page, pageBefore);
            }
            else
            {
                PageConfiguration pageConfig = null;
                // A key takes priority over a type; a key goes through Resolve, while a type goes
                // through ResolveOrDefault.
                if (_pageKey != null)
                    pageConfig = _navigation.Registry.Resolve(_pageKey);
                else
                    pageConfig = _navigation.Registry.ResolveOrDefault(_pageType);

                var pageToInsert = _factory.Instanciate(pageConfig.PageType, _pageParameters);
                _navigation.Navigation.InsertPageBefore(pageToInsert, pageBefore);

                // PageCreated is raised only after the page is in the stack.
                _navigation.DispatchPageCreatedEvent(new NavigationEventArgs(pageConfig.PageKey, pageToInsert));
            }
        }

        private void Synchronized(Action func)
        {
            try
            {
                // Blocking Wait holds the calling thread until any other insert finishes.
                _navigation.InsertRemoveMutex.Wait();
                func();
            }
            finally
            {
                _navigation.InsertRemoveMutex.Release();
            }
        }
    }
}
