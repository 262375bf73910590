using SeldeTo.Core.Component.Navigation.Page;
using prinevio.Sources.Pages.Component;
using prinevio.Sources.Pages.Constants;
using System;
using NormeZo.DI;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace prinevio.Sources.Pages.EnrichedActualization.SpecialSituations
{
    /// <summary>
    /// DacSpecialSituationsPage
    /// </summary>
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class DacSpecialSituationsPage : PeContentPage, IPageWithNavigationBarWithSubtitle
    {
        private const double SCROLL_CONTENT_TABLET_VERTICAL_PADDING = 15;
        private const double EPSILON = 0.0001;

        /// <summary>
        /// ViewModel
        /// </summary>
        public IDacSpecialSituationsViewModel Vm => Vm<IDacSpecialSituationsViewModel>();

        /// <summary>
        /// DacSpecialSituationsPage
        /// </summary>
        public DacSpecialSituationsPage() : base(DependencyResolver.Current.Resolve<IDacSpecialSituationsViewModel>())
        {
            // The view model is initialized before InitializeComponent so the XAML bindings read
            // values that are already set.
            Vm.Init();

            InitializeComponent();

            NavigationPage.SetHasNavigationBar(this, false);

            MyScrollView.SizeChanged += HandleOnHeaderContentLayoutSizeChanged;
        }

        /// <summary>
        /// Get navigation bar of the page
        /// </summary>
        /// <returns>Navigation bar</returns>
        public NavigationBarWithSubtitle GetNavigationBar()
        {
            return MyNavigationBar;
        }

        /// <summary>
        /// Handle the hardware back button pressed
        /// </summary>
        public override bool OnAndroidBackButtonPressed()
        {
            // An open action sheet absorbs the back press: it is closed and true is returned, so
            // the page itself stays open.
            if (Vm.IsActionSheetOpened)
            {
                Vm.CloseActionSheetCommand.Execute(null);
                return true;
            }

            return base.OnAndroidBackButtonPressed();
        }

        /// <summary>
        /// Remove all references to allow gc to recover the page
        /// </summary>
        public override void RemoveListenersOnDispose()
        {
            base.RemoveListenersOnDispose();

            // This unsubscribes the handler attached in the constructor, which would otherwise
            // keep a reference to the page.
            MyScrollView.SizeChanged -= HandleOnHeaderContentLayoutSizeChanged;
        }

        /// <summary>
        ///      "HandleOnHeaderContentLayoutSizeChanged" method.
        ///      Called on each size change of the scroll view.
        ///      Used to update the content padding on tablet device,
        ///      to put a white background on the left and right side of the screen on those devices.
        /// </summary>
        /// <param name="sender">Sender of event</param>
        /// <param name="e">Event</param>
        private void HandleOnHeaderContentLayoutSizeChanged(object sender, EventArgs e)
        {
            // Above the tablet width the content keeps its fixed width and is centered, so both
            // top and bottom padding become 15.
            if (MyScrollView.Width > UIConstants.MAX_WIDTH_TABLET)
            {
                // Padding is reassigned only when the top differs from 15 by more than EPSILON,
                // because each assignment triggers a new layout pass and possibly another
                // SizeChanged.
                if (Math.Abs(ScrollContent.Padding.Top - SCROLL_CONTENT_TABLET_VERTICAL_PADDING) > EPSILON)
                {
                    ScrollContent.Padding = new Thickness(
                        ScrollContent.Padding.Left,
                        SCROLL_CONTENT_TABLET_VERTICAL_PADDING,
                        ScrollContent.Padding.Right,
                        SCROLL_CONTENT_TABLET_VERTICAL_PADDING);
                }
            }
            else if (ScrollContent.Padding.Top > 0)
            {
                // At or below the tablet width the top padding drops to 0 and the bottom to 10,
                // replacing the XAML's initial bottom of 16; this branch runs only while the top
                // padding is still positive, so repeated resizes do nothing.
                ScrollContent.Padding = new Thickness(ScrollContent.Padding.Left, 0, ScrollContent.Padding.Right, 10);
            }
        }
    }
}
