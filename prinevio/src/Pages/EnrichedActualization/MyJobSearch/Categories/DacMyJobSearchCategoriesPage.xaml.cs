/*
 * Shows a list of job search categories with its own subtitle navigation bar in place of the
 * platform bar. The constructor resolves the view model, initializes it, then builds the XAML
 * controls. On size changes, pages wider than the tablet limit get larger header spacing and item
 * spacing.
 */
using System;
using prinevio.Sources.Pages.Component;
using prinevio.Sources.Pages.Constants;
using prinevio.Sources.Pages.EnrichedActualization.MyJobSearch.Categories.Components;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using NormeZo.DI;
using SeldeTo.Core.Component.Navigation.Page;

namespace prinevio.Sources.Pages.EnrichedActualization.MyJobSearch.Categories
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class DacMyJobSearchCategoriesPage : PeContentPage, IPageWithNavigationBarWithSubtitle
    {
        public IDacMyJobSearchCategoriesViewModel Vm => Vm<IDacMyJobSearchCategoriesViewModel>();

        public DacMyJobSearchCategoriesPage() : base(DependencyResolver.Current.Resolve<IDacMyJobSearchCategoriesViewModel>())
        {
            Vm.Init();
            InitializeComponent();
            NavigationPage.SetHasNavigationBar(this, false);
            SizeChanged += HandleOnSizeChanged;
            // A preloaded count of zero hides the right button.
            GetNavigationBar().RightButtonIsVisible = Vm.Question.GetCountPreloaded() > 0;
        }

        public NavigationBarWithSubtitle GetNavigationBar()
        {
            return MyNavigationBar;
        }

        private void HandleOnSizeChanged(object sender, EventArgs args)
        {
            // Only widths strictly above the limit apply. With no else branch, shrinking the page
            // later keeps the wide spacing.
            if (Width > UIConstants.MAX_WIDTH_TABLET)
            {
                HeaderView.Margin = new Xamarin.Forms.Thickness(0, 15, 0, 5);
                HeaderView.Padding = new Xamarin.Forms.Thickness(0, 20);
                HeaderLabel.Margin = new Xamarin.Forms.Thickness(15, 0);
                // Setting these on the template affects item views created from it.
                CategoriesListView.ItemTemplate.SetValue(CategoryView.InternalMarginProperty, new Xamarin.Forms.Thickness(-5, 0));
                CategoriesListView.ItemTemplate.SetValue(CategoryView.InternalPaddingProperty, new Xamarin.Forms.Thickness(5));
            }
        }
    }
}
