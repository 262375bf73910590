/*
 * Turns tab selection changes and page appearance events into two-phase tab notifications, a
 * "will" phase and then a "did" phase. PeTabPage calls OnSelectedTabbedPageChanged on the page
 * losing selection and on the page gaining it; the call records whether this page is now selected
 * and notifies at once. When the whole page appears or disappears while selected, the same
 * notifications run with a short delay between the phases. In each phase the binding context's
 * interface method runs first, if the context implements it, and then the matching virtual hook.
 */
using System;
using System.Threading.Tasks;
using NormeZo.Utils;
using Xamarin.Forms;

namespace SeldeTo.Core.Component.Navigation.Page.TabPages
{
    /// <summary>
    /// This ContentTabbedPage adds native events for tabbedPages
    /// </summary>
    public class PeContentTabbedPage : PeContentPage
    {
        /// <summary>
        /// Starts false, so appearance events raise no tab hooks until a tab switch has marked this
        /// page selected.
        /// </summary>
        private bool IsSelectedTabbedPage { get; set; }

        /// <summary>
        /// Constructor
        /// </summary>
        public PeContentTabbedPage(IPePageViewModel context) : base(context)
        {
        }

        /// <summary>
        /// Called by PeTabPage when an another page is selected.
        /// </summary>
        public void OnSelectedTabbedPageChanged(ContentPage previousPage, ContentPage selectedTabbedPage)
        {
            IsSelectedTabbedPage = this.Equals(selectedTabbedPage);
            //Notify others on OnSelectedTabbedPageChanged
            if (IsSelectedTabbedPage == false)
            {
                // Example: switching from tab A to tab B lands here on A, passing B's type as the
                // next tab.
                NotifyTabbedPageDisappearing(true, selectedTabbedPage.GetType()).DoNotAwait();
            }
            else if (IsSelectedTabbedPage && previousPage != null)
            {
                // On B, the same switch lands here with A's type; a null previous page raises
                // nothing.
                NotifyTabbedPageAppearing(true, previousPage.GetType()).DoNotAwait();
            }
        }

        protected override void OnAppearing()
        {
            base.OnAppearing();
            if (IsSelectedTabbedPage)
            {
                NotifyTabbedPageAppearing(false).DoNotAwait();
            }
        }

        protected override void OnDisappearing()
        {
            base.OnDisappearing();
            if (IsSelectedTabbedPage)
            {
                NotifyTabbedPageDisappearing(false).DoNotAwait();
            }
        }

        protected virtual void OnTabWillAppearing(Type previousTabType = null)
        {
        }

        protected virtual void OnTabAppearing(Type previousTabType = null)
        {
        }

        protected virtual void OnTabWillDisappearing(Type nextTabType = null)
        {
        }

        protected virtual void OnTabDisappearing(Type nextTabType = null)
        {
        }

        /// <summary>
        /// With immediately true nothing is awaited, so both phases finish before the call returns;
        /// otherwise only the will-phase runs before the first yield.
        /// </summary>
        private async Task NotifyTabbedPageAppearing(bool immediately, Type previousTabType = null)
        {
            if (BindingContext is IPeTabbedPageNativeNavigation)
            {
                (BindingContext as IPeTabbedPageNativeNavigation)?.OnTabWillAppearing(previousTabType);
            }
            OnTabWillAppearing(previousTabType);

            if (!immediately)
            {
                // The did-phase then runs after the calling OnAppearing or OnDisappearing has
                // returned.
                await Task.Delay(1);
            }

            if (BindingContext is IPeTabbedPageCrossNavigation)
            {
                (BindingContext as IPeTabbedPageCrossNavigation)?.OnTabAppearing(previousTabType);
            }
            OnTabAppearing(previousTabType);
        }

        private async Task NotifyTabbedPageDisappearing(bool immediately, Type nextTabType = null)
        {
            if (BindingContext is IPeTabbedPageNativeNavigation)
            {
                (BindingContext as IPeTabbedPageNativeNavigation)?.OnTabWillDisappearing(nextTabType);
            }
            OnTabWillDisappearing(nextTabType);

            if (!immediately)
            {
                await Task.Delay(1);
            }

            if (BindingContext is IPeTabbedPageCrossNavigation)
            {
                (BindingContext as IPeTabbedPageCrossNavigation)?.OnTabDisappearing(nextTabType);
            }
            OnTabDisappearing(nextTabType);
        }
    }
}
