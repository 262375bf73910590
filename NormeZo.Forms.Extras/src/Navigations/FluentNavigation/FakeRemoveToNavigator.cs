/*
 * Implements IRemoveToNavigator with methods that do nothing, so any call through it leaves the
 * navigation stack and its pages unchanged.
 */
using System;
using NormeZo.Forms.Extras.Navigations.SimpleNavigation;

namespace NormeZo.Forms.Extras.Navigations.FluentNavigation
{
    public class FakeRemoveToNavigator : IRemoveToNavigator
    {
        public void To(int count) {
        }

        public void To(Type pageType, bool includePage = true) {
        }

        public void To(string pageKey, bool includePage = true) {
        }

        public void To<T>(bool includePage = true) {
        }
    }
}
