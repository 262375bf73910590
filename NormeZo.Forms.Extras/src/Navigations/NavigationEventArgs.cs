/*
 * Carries one page and its key for single-page events, with value equality over both members and a
 * Tuple-based hash that agrees with Equals.
 */
using Xamarin.Forms;
using System;

namespace NormeZo.Forms.Extras.Navigations
{
    public class NavigationEventArgs : EventArgs
    {
        public Page Page { get; private set; }
        public string PageKey { get; private set; }

        public NavigationEventArgs(string key, Page page)
        {
            PageKey = key;
            Page = page;
        }

        public override bool Equals(object obj)
        {
            // The as cast accepts subclasses, while null or other types yield false.
            var args = obj as NavigationEventArgs;
            if (args == null)
            {
                return false;
            }
            return Equals(Page, args.Page) && Equals(PageKey, args.PageKey);
        }

        public override int GetHashCode()
        {
            return Tuple.Create(Page, PageKey).GetHashCode();
        }
    }
}
