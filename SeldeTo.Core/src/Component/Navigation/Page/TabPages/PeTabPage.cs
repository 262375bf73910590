using System;
using Xamarin.Forms;

namespace SeldeTo.Core.Component.Navigation.Page.TabPages
{
    public class PeTabPage : PeCarouselPage
    {
        /// <summary>
        /// Evénement déclenché à chaque fois que la page courante change
        /// </summary>
        public event EventHandler<TabPageChangedEventArgs> CurrentTabPageChanged;

        public PeTabPage(IPePageViewModel context) : base(context)
        {
            // Seeds the tracker so the first change has a previous page, possibly null.
            PreviousPage = CurrentPage;
            NavigationPage.SetHasNavigationBar(this, false);
        }
        public View HeaderView { get; set; }
        public View FooterView { get; set; }

        public static readonly BindableProperty AnimatedProperty = BindableProperty.Create(nameof(Animated), typeof(bool), typeof(PeTabPage),
                                                                                            true);
        /// <summary>
        /// Indique si il faut animer le changement de page
        /// </summary>
        public bool Animated
        {
            get => (bool)GetValue(AnimatedProperty);
            set => SetValue(AnimatedProperty, value);
        }

        public static readonly BindableProperty GestureEnabledProperty = BindableProperty.Create(nameof(GestureEnabled), typeof(bool), typeof(PeTabPage),
                                                                                                 false);

        /// <summary>
        /// Indique si le swipe est activé pour changer de page
        /// </summary>
        public bool GestureEnabled
        {
            get => (bool)GetValue(GestureEnabledProperty);
            set => SetValue(GestureEnabledProperty, value);
        }

        private ContentPage PreviousPage { get; set; }

        /// <summary>
        /// Appelé lorsque la propriété CurrentPage change
        /// (Soit lors d'un click sur un TabItem soit par un swipe, ou d'une modification de tabPage.CurrentPage depuis le code)
        /// </summary>
        protected override void OnCurrentPageChanged()
        {
            base.OnCurrentPageChanged();
            // Non-tabbed pages in the carousel are skipped but still reported through the event.
            if (PreviousPage is PeContentTabbedPage)
            {
                (PreviousPage as PeContentTabbedPage).OnSelectedTabbedPageChanged(PreviousPage, CurrentPage);
            }
            if (CurrentPage is PeContentTabbedPage)
            {
                (CurrentPage as PeContentTabbedPage).OnSelectedTabbedPageChanged(PreviousPage, CurrentPage);
            }
            CurrentTabPageChanged?.Invoke(this, new TabPageChangedEventArgs(PreviousPage, CurrentPage));
            PreviousPage = CurrentPage;
        }
    }

    /// <summary>
    /// Either page may be null, for instance on the first change.
    /// </summary>
    public class TabPageChangedEventArgs : EventArgs
    {
        /// <summary>
        /// ContentPage sélectionnée précédemment
        /// </summary>
        /// <value>The previous page.</value>
        public ContentPage PreviousPage { get; }
        /// <summary>
        /// ContentPage sélectionnée actuellement
        /// </summary>
        /// <value>The current page.</value>
        public ContentPage CurrentPage { get; }

        public TabPageChangedEventArgs(ContentPage previousPage, ContentPage currentPage)
        {
            PreviousPage = previousPage;
            CurrentPage = currentPage;
        }
    }
}
