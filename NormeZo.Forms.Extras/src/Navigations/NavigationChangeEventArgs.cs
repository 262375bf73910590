/*
 * Describes a page transition as the old and new page plus their keys, and compares by value:
 * Equals matches all four members and GetHashCode hashes the same four through a Tuple, so equal
 * instances hash alike.
 */
using Xamarin.Forms;
using System;

namespace NormeZo.Forms.Extras.Navigations
{
    public class NavigationChangeEventArgs : EventArgs
    {
        public string OldPageKey { get; private set; }
        public Page OldPage { get; private set; }
        public string NewPageKey { get; private set; }
        public Page NewPage { get; private set; }

        public NavigationChangeEventArgs(
            string oldPageKey, Page oldPage,
            string newPageKey, Page newPage)
        {
            OldPageKey = oldPageKey;
            OldPage = oldPage;
            NewPageKey = newPageKey;
            NewPage = newPage;
        }

        public override bool Equals(object obj)
        {
            var args = obj as NavigationChangeEventArgs;
            if (args == null)
            {
                return false;
            }
            // Static object.Equals treats two nulls as equal, so transitions from or to no page
            // still compare equal when the keys match.
            return Equals(OldPage, args.OldPage)
                && Equals(OldPageKey, args.OldPageKey)
                && Equals(NewPage, args.NewPage)
                && Equals(NewPageKey, args.NewPageKey);
        }

        public override int GetHashCode()
        {
            return Tuple.Create(OldPage, OldPageKey, NewPage, NewPageKey).GetHashCode();
        }
    }
}
