/*
 * Entry point for removing pages from the shared navigation stacks. The From overloads pick a
 * start page, by stack index, key or type, resolve its PageConfiguration and hand it to a
 * RemoveToNavigator for a range removal, while At, Page and Previous remove a single page at once.
 * A single removal takes the page out of the navigation stack and then passes it to the service's
 * DeletePage; a page found only in the modal stack makes Remove throw.
 */
using System;
using System.Linq;
using NormeZo.Forms.Extras.Navigations.Configurations;
using NormeZo.LoggerFacade;
using Xamarin.Forms;

namespace NormeZo.Forms.Extras.Navigations.FluentNavigation
{
    public class RemoveNavigator : IRemoveNavigator
    {
        static readonly ILogger Logger = LoggerFacade.Log.ForContext<RemoveNavigator>();

        readonly FluentNavigationService _navigation;
        readonly INavigationRegistry _registry;
        readonly NavigationWrapper _stack;

        internal RemoveNavigator(FluentNavigationService navigation)
        {
            _navigation = navigation;
            _registry = navigation.Registry;
            _stack = navigation.Navigation;
        }
        public IRemoveToNavigator From(int index)
        {
            // The index follows NavigationWrapper.PeekOrDefault; an index past both stacks yields
            // a FakeRemoveToNavigator instead of a real one.
            var pageFrom = _stack.PeekOrDefault(index);
            if (pageFrom == null)
            {
                return new FakeRemoveToNavigator();
            }

            // ResolveOrDefault registers the page's type if it was not yet known.
            var configFrom = _registry.ResolveOrDefault(pageFrom.GetType());
            
            return new RemoveToNavigator(_navigation, configFrom);
        }

        public IRemoveToNavigator From(string pageKey)
        {
            // Throws if the key was never registered, unlike the type-based overloads.
            var pageConfigFrom = _registry.Resolve(pageKey);
            return new RemoveToNavigator(_navigation, pageConfigFrom);
        }

        public IRemoveToNavigator From(Type pageType)
        {
            var pageConfigFrom = _registry.ResolveOrDefault(pageType);
            return new RemoveToNavigator(_navigation, pageConfigFrom);
        }

        public IRemoveToNavigator From<T>()
        {
            var pageConfigFrom = _registry.ResolveOrDefault<T>();
            return new RemoveToNavigator(_navigation, pageConfigFrom);
        }
        /// <summary>
        /// Index 1 is the page just below the visible one. When it does not exist, pageFrom is null
        /// and GetType throws; the catch logs the message, the thread, the stack and the registry
        /// state, then rethrows the same exception.
        /// </summary>
        public IRemoveToNavigator FromPrevious()
        {
            Page pageFrom = null;
            PageConfiguration configFrom = null;
            try
            {
                pageFrom = _stack.PeekOrDefault(1);
                configFrom = _registry.ResolveOrDefault(pageFrom.GetType());

                return new RemoveToNavigator(_navigation, configFrom);
            }
            catch (Exception ex)
            {
                Logger.Error("PE-9322 1. Exception: " + ex.Message);
                Logger.Error("PE-9322 2. IsMainThread: " + Utils.ThreadHelper.IsOnMainThread);
                Logger.Error("PE-9322 3. Stack:" + _stack + " / previous:" + pageFrom + " / previousType:" + pageFrom?.GetType() + " / registry:" + _registry + " / from:" + configFrom);
                Logger.Error("PE-9322 4. " + _navigation.StackToString());

                throw;
            }
        }

        public void At(int index)
        {
            var pageToRemove = _stack.PeekOrDefault(index);
            Remove(pageToRemove);
        }

        public void Page(string pageKey)
        {
            var pageConfig = _registry.Resolve(pageKey);
            // FirstOrDefault over NavigationStack picks the lowest page of that type, the one
            // closest to the root; the resolved configuration is passed on to DeletePage.
            var pageToRemove = _stack.NavigationStack.FirstOrDefault(arg => arg.GetType() == pageConfig.PageType);
            if (pageToRemove != null)
            {
                Remove(pageToRemove, pageConfig);
            }
        }

        /// <summary>
        /// Unlike the key overload, no configuration is resolved here, so DeletePage receives null.
        /// </summary>
        public void Page(Type pageType)
        {
            var pageToRemove = _stack.NavigationStack.FirstOrDefault(arg => arg.GetType() == pageType);
            if (pageToRemove != null)
            {
                Remove(pageToRemove);
            }
        }

        public void Page<T>()
        {
            Page(typeof(T));
        }

        public void Previous()
        {
            var pageToRemove = _stack.PeekOrDefault(1);
            Remove(pageToRemove);
        }

        /// <summary>
        /// A null page, or one in neither stack, is ignored without error.
        /// </summary>
        void Remove(Page pageToRemove, PageConfiguration pageConfig = null)
        {
            if (_stack.NavigationStack.Contains(pageToRemove))
            {
                _stack.RemovePage(pageToRemove);
                _navigation.DeletePage(pageToRemove, pageConfig);
            }
            else
            {
                if (_stack.ModalStack.Contains(pageToRemove)) 
                {
                    throw new Exception("Can't remove page from ModalStack");
                }
            }
        }
    }
}
