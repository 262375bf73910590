/*
 * Contract for a page that exposes its ExpandableActionSheet as ActionView.
 */
using SeldeTo.Core.Component.ExpandableActionSheet;

namespace prinevio.Sources.Pages.Component
{
    public interface IPageWithActionView
    {
        ExpandableActionSheet ActionView { get; }
    }
}
