/*
 * Keeps a forward stack of Xamarin.Forms pages: GoToPage appends a child, and the PagesChanged
 * handler then makes the last child current, except when only one child exists or a backward
 * navigation is under way. Every navigation call disables the page, and the next
 * CurrentPageChanged enables it again. Going back and removing pages are handed to subscribers
 * through OnPreviousPageAsked and OnRemovePageAsked. Lifecycle and back-button calls are forwarded
 * to a PeBasePage built with this page and a null view model.
 */
using System;
using System.Linq;
using System.Collections.Specialized;

using Serilog;
using Xamarin.Forms;

namespace SeldeTo.Core.Component.Navigation.Page
{
    public class PeMultiPage : MultiPage<Xamarin.Forms.Page>, IDisposable
    {
        private ILogger Logger = Serilog.Log.ForContext<PeMultiPage>();

        public event Action OnPreviousPageAsked = () => { };

        public event Action<Xamarin.Forms.Page> OnRemovePageAsked = (c) => { };

        private bool _isPreviousNavigation;

        private PeBasePage<Xamarin.Forms.Page, IPePageViewModel> _basePage;
        private IPePageViewModel _context = null;

        public PeMultiPage(Xamarin.Forms.Page firstPage)
        {
            _basePage = new PeBasePage<Xamarin.Forms.Page, IPePageViewModel>(this, _context);

            CurrentPageChanged += HandleOnCurrentPageChanged;
            PagesChanged += HandleOnPagesChanged;

			// The handlers are subscribed first, but with a single child HandleOnPagesChanged
			// returns early. GoToPage is virtual, so a derived override runs here before the
			// derived constructor body.
			GoToPage(firstPage);
        }
        
        /// <summary>
        /// Ignores the item and returns an empty Page.
        /// </summary>
        protected override Xamarin.Forms.Page CreateDefault(object item)
        {
            return new Xamarin.Forms.Page();
        }

        /// <summary>
        /// The cast throws if the base page's view model is not a T.
        /// </summary>
        public T Vm<T>() where T : IPePageViewModel
        {
            return (T)_basePage.Vm;
        }

        protected override void OnAppearing()
        {
            base.OnAppearing();
            _basePage.OnAppearing();
        }

        /// <summary>
        /// Mirrors OnAppearing: the base page is notified before the framework call here, and after
        /// it when appearing.
        /// </summary>
        protected override void OnDisappearing()
        {
            _basePage.OnDisappearing();
            base.OnDisappearing();
        }

        protected override bool OnBackButtonPressed()
        {
            return OnAndroidBackButtonPressed();
        }

        /// <summary>
        /// Runs the view model's GoBackCommand; containers override it to hand the press to their
        /// current page.
        /// </summary>
        public virtual bool OnAndroidBackButtonPressed()
        {
            return _basePage.OnBackButtonPressed();
        }

        public virtual void Dispose()
        {
            // Only PeContentPage children are disposed; the others are left as they are.
            foreach (var child in Children)
            {
                if (child is PeContentPage)
                {
                    (child as PeContentPage).Dispose();
                }
            }

            // The base page receives RemoveListenersOnDispose as a callback.
            _basePage.Dispose(RemoveListenersOnDispose);
        }

        /// <summary>
        /// Remove listeners on dispose.
        /// </summary>
        public virtual void RemoveListenersOnDispose()
        {
            CurrentPageChanged -= HandleOnCurrentPageChanged;
            PagesChanged -= HandleOnPagesChanged;
        }

        public void DeleteRemainPagesOnTheRight()
        {
            // The index is captured once because each removal fires HandleOnPagesChanged, which
            // moves CurrentPage to the new last child. With five children and the current page at
            // index 2, indexes 4 and 3 are removed. If CurrentPage is not a child, the index is -1
            // and every child is removed.
            var index = Children.IndexOf(CurrentPage);
            while (Children.Count - 1 > index)
                Children.Remove(Children.LastOrDefault());
        }

        public void DeleteAllPages()
        {
            Logger.Information("PeMultiPage->DeleteAllPages");
            Children.Clear();
        }

        public void GoToPreviousPage()
        {
            Logger.Information("PeMultiPage->GoToPreviousPage");
            IsInteractionEnabled = false;
            // Stops HandleOnPagesChanged from selecting the last child while subscribers remove
            // pages.
            _isPreviousNavigation = true;

            OnPreviousPageAsked();
        }

        public virtual void GoToPage(Xamarin.Forms.Page nextPage)
        {
            Logger.Information("PeMultiPage->GoToPage : page={0}", nextPage);
            IsInteractionEnabled = false;
            _isPreviousNavigation = false;

            // With more than one child, this Add selects nextPage, and that raises
            // CurrentPageChanged, which enables the page again.
            Children.Add(nextPage);
        }

        private bool IsInteractionEnabled
        {
            set
            {
                IsEnabled = value;
            }
        }

        public void RemovePage(Xamarin.Forms.Page page)
        {
            Logger.Information("PeMultiPage->RemovePage : page={0}", page);
            OnRemovePageAsked(page);

            // On other platforms the page stays a child here and only the event is raised.
            if(Device.OS == TargetPlatform.Android)
            {
                _isPreviousNavigation = false;
                Children.Remove(page);
            }
        }

        /// <summary>
        /// Removes the page from native code
        /// </summary>
        /// <param name="page">Page.</param>
        public void RemovePageFromNatif(Xamarin.Forms.Page page)
        {
            _isPreviousNavigation = false;
            Children.Remove(page);
        }

        private void HandleOnPagesChanged(object sender, NotifyCollectionChangedEventArgs e)
        {
            // With three children and no backward navigation, removing one selects the second.
            if (Children.Count == 1 || _isPreviousNavigation) return;

            CurrentPage = Children.LastOrDefault();
        }

        private void HandleOnCurrentPageChanged(object sender, EventArgs e)
        {
            IsInteractionEnabled = true;
        }
    }
}
