/*
 * Contract for a page that exposes its tab item button.
 */
using NormeZo.Commons.Components;

namespace SeldeTo.Core.Component.Navigation.Page.TabPage {
    public interface ITabbedPage {
        ZaltevanToggleNativeButton TabItemButtom { get; }
    }
}
