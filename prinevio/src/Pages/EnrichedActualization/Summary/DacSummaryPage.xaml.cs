/*
 * Shows a summary page whose view model comes from the dependency resolver and is initialized
 * during construction. A scroll handler, built by the snackbar offset helper from the footer
 * layout, is attached to the main scroll view and detached on dispose. The platform navigation bar
 * is hidden in favour of the page's own bar.
 */
using System;
using NormeZo.Commons.Components;
using Xamarin.Forms;
using NormeZo.DI;
using prinevio.Sources.Pages.Constants;
using prinevio.Sources.Services.Snackbars;
using SeldeTo.Core.Component.Navigation.Page;

namespace prinevio.Sources.Pages.EnrichedActualization.Summary
{
    public partial class DacSummaryPage : PeContentPage, IPageWithNavigationBarWithSubtitle
    {
        public DacSummaryPage()
            : base(DependencyResolver.Current.Resolve<IDacSummaryViewModel>())
        {
            Vm.Init();

            InitializeComponent();
            
            NavigationPage.SetHasNavigationBar(this, false);

            // MainScrollView is only assigned by InitializeComponent, so subscribing must come
            // after it.
            MainScrollView.Scrolled += OffsetScrollEventHandler;
        }

        public override void RemoveListenersOnDispose()
        {
            base.RemoveListenersOnDispose();
            
            MainScrollView.Scrolled -= OffsetScrollEventHandler;
        }

        EventHandler<ScrolledEventArgs> OffsetScrollEventHandler => SnackbarOffsetHelper.GetOffsetScrollEventHandlerForFooter(FooterStackLayout);

        public IDacSummaryViewModel Vm => Vm<IDacSummaryViewModel>();

        public Component.NavigationBarWithSubtitle GetNavigationBar()
        {
            return MyNavigationBar;
        }
    }
}
