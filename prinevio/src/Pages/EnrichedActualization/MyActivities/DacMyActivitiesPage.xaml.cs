using System;
using SeldeTo.Core.Component.Navigation.Page;
using NormeZo.DI;
using Xamarin.Forms;
using prinevio.Sources.Pages.Constants;

namespace prinevio.Sources.Pages.EnrichedActualization.MyActivities
{
    public partial class DacMyActivitiesPage : PeContentPage, IPageWithNavigationBarWithSubtitle
    {
        private const double LIST_VIEW_TABLET_VERTICAL_PADDING = 15;  // In density independant pixel
        private const double EPSILON = 0.0001d;                       // Safety delta to avoid double imprecision
        
        public DacMyActivitiesPage() : base(DependencyResolver.Current.Resolve<IDacMyActivitiesViewModel>())
        {
            Vm.Init();

            InitializeComponent();

            // Don't set bindable property 'HasNavigationBar' cause it takes needless time while initializing the page
            // Have to do it outside from XAML
            NavigationPage.SetHasNavigationBar(this, false);

            // List view size changed event
            MyListView.SizeChanged += HandleOnListViewSizeChanged;
        }

        public override void RemoveListenersOnDispose()
        {
            // Undoes the subscription made in the constructor, before the base cleanup runs.
            MyListView.SizeChanged -= HandleOnListViewSizeChanged;

            base.RemoveListenersOnDispose();
        }
        
        public IDacMyActivitiesViewModel Vm => Vm<IDacMyActivitiesViewModel>();

        public Component.NavigationBarWithSubtitle GetNavigationBar()
        {
            return MyNavigationBar;
        }

        // Set a vertical padding to the list view for tablet
        private void HandleOnListViewSizeChanged(object sender, EventArgs args)
        {
            // At or below the tablet width, vertical padding goes back to 0.
            if (MyListView.Width > UIConstants.MAX_WIDTH_TABLET)
            {
                // Reassign only when the top padding is not already 15, so repeated size changes
                // on a wide list don't set the same padding again.
                if (Math.Abs(MyListView.Padding.Top - LIST_VIEW_TABLET_VERTICAL_PADDING) > EPSILON)
                {
                    // Only top and bottom become 15; left and right padding are kept as they are.
                    MyListView.Padding = new Thickness(MyListView.Padding.Left, LIST_VIEW_TABLET_VERTICAL_PADDING, MyListView.Padding.Right, LIST_VIEW_TABLET_VERTICAL_PADDING);
                }
            }
            else if (MyListView.Padding.Top > 0)
            {
                MyListView.Padding = new Thickness(MyListView.Padding.Left, 0, MyListView.Padding.Right, 0);
            }
        }
    }
}
