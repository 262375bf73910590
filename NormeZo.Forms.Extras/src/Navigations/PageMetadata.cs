/*
 * Holds one navigation stack entry: its key, its page, whether it was pushed modally, and whether
 * it is dropped once another page is pushed on top.
 */
using System;
using Xamarin.Forms;

namespace NormeZo.Forms.Extras.Navigations
{
    public class PageMetadata
    {
        public string PageKey { get; private set; }
        public Page Page { get; private set; }
        public bool IsModal { get; private set; }
        public bool NoHistory { get; private set; }

        public PageMetadata(string pageKey, Page page, bool isModal, bool noHistory)
        {
            PageKey = pageKey;
            IsModal = isModal;
            Page = page;
            NoHistory = noHistory;
        }

        public override bool Equals(object obj)
        {
            var other = obj as PageMetadata;

            if (other == null)
            {
                return false;
            }

            // Compares Page with == and the other three fields by value. Operators == and !=
            // aren't overloaded, so they still compare references.
            return other.Page == Page && Equals(PageKey, other.PageKey) && Equals(IsModal, other.IsModal) &&
                   Equals(NoHistory, other.NoHistory);
        }

        public override int GetHashCode()
        {
            // Hashes the same four fields that Equals compares, so equal entries get equal hashes.
            return Tuple.Create(PageKey, Page, IsModal, NoHistory).GetHashCode();
        }
    }
}
