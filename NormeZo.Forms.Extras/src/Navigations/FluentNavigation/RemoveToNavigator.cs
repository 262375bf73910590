/*
 * Removes a range of pages that starts at the page chosen by RemoveNavigator and ends after a
 * count or at a target page type or key. Each operation runs inside the service's
 * InsertRemoveMutex and works on a top-first snapshot from NavigationWrapper.ToList, with the
 * range chosen by the Slice collection extension. Only navigation-stack pages can be removed; a
 * selected modal page makes Remove throw.
 */
using System;
using System.Linq;
using Xamarin.Forms;
using NormeZo.Forms.Extras.Navigations.Configurations;
using NormeZo.Utils.Extensions.Collections;

namespace NormeZo.Forms.Extras.Navigations.FluentNavigation
{
    public class RemoveToNavigator : IRemoveToNavigator
    {
        readonly FluentNavigationService _navigation;
        readonly INavigationRegistry _registry;
        readonly NavigationWrapper _stack;
        readonly PageConfiguration _from;

        internal RemoveToNavigator(FluentNavigationService navigation, PageConfiguration from)
        {
            _navigation = navigation;
            _registry = navigation.Registry;
            _stack = navigation.Navigation;
            _from = from;
        }

        public void To(int count)
        {
            Synchronized(delegate
            {
                // Pages are matched against the start by exact runtime type.
                var pagesToRemove = _stack.ToList().Slice(p1 => p1.GetType() == _from.PageType, count);
                foreach (var p in pagesToRemove)
                {
                    Remove(p);
                }
            });
        }

        public void To(Type pageType, bool includePage = true)
        {
            Synchronized(delegate
            {
                var to = _registry.ResolveOrDefault(pageType);
                RemoveRange(_from, to, includePage);
            }); 
        }

        public void To(string pageKey, bool includePage = true)
        {
            Synchronized(delegate
            {
                var to = _registry.Resolve(pageKey); ;
                RemoveRange(_from, to, includePage);
            });
        }

        public void To<T>(bool includePage = true)
        {
            Synchronized(delegate
            {
                var to = _registry.ResolveOrDefault<T>();
                RemoveRange(_from, to, includePage);
            });
        }

        void RemoveRange(PageConfiguration from, PageConfiguration to, bool includePage)
        {
            var pagesToRemove = _stack.ToList().Slice(p1 => p1.GetType() == from.PageType, p2 => p2.GetType() == to.PageType);
            var count = pagesToRemove.Count;
            // Excluding the target drops the last selected page; with an empty selection count
            // becomes -1 and the loop does nothing.
            if (!includePage)
            {
                count--;
            }

            for (int i = 0; i < count; i++)
            {
                Remove(pagesToRemove[i]);
            }
        }

        /// <summary>
        /// Same rule as RemoveNavigator.Remove: a page outside both stacks is skipped.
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

        /// <summary>
        /// Release runs in finally so the mutex is freed even when the action throws, e.g. when a
        /// key is not registered.
        /// </summary>
        void Synchronized(Action func)
        {
            try
            {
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
