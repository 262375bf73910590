/*
 * Positions two info tooltips on the back-to-work simulator result page. It also resolves and
 * initialises the page's view model and hides the navigation bar. While the page is visible, a
 * size change of the tooltip container recomputes both tooltips' absolute-layout bounds. Each
 * tooltip is centred under its anchor, and its width scales with the container width.
 */
using prinevio.Configuration;
using prinevio.Sources.Extensions;
using prinevio.Sources.Pages.Component.Loading;
using prinevio.Sources.Pages.Compensation.BackToWorkSimulator.Result.Component;
using prinevio.Sources.Pages.Constants;
using SeldeTo.Core.Component.Navigation.Page;
using NormeZo.DI;
using Xamarin.Forms;
using Point = Xamarin.Forms.Point;

namespace prinevio.Sources.Pages.Compensation.BackToWorkSimulator.Result
{
    public partial class BackToWorkSimulatorResultPage : PeContentPage
    {
        private const double STANDARD_SCREEN_WIDTH = 320;
        private const double TOOLTIP_WIDTH = 250;
        private const double TOOLTIP_HEIGHT_OFFSET = 30;

        private IBackToWorkSimulatorResultViewModel Vm => Vm<BackToWorkSimulatorResultViewModel>();

        public BackToWorkSimulatorResultPage() : base(DependencyResolver.Current.Resolve<IBackToWorkSimulatorResultViewModel>())
        {
            Vm.Init();

            InitializeComponent();

            NavigationPage.SetHasNavigationBar(this, false);
        }

        protected override void OnAppearing()
        {
            base.OnAppearing();

            LoadingView.OnAppearing();
            // The handler is removed in OnDisappearing, so it runs only while the page is shown
            // and does not stack across repeated appearances.
            TooltipContainer.SizeChanged += OnTooltipContainerSizeChanged;
        }

        protected override void OnDisappearing()
        {
            TooltipContainer.SizeChanged -= OnTooltipContainerSizeChanged;
            LoadingView.OnDisappearing();

            base.OnDisappearing();
        }

        private void OnTooltipContainerSizeChanged(object sender, System.EventArgs e)
        {
            RefreshTooltipBounds(AllocationResultView.AllocationInfoTooltipAnchor, AllocationInfoTooltip);
            RefreshTooltipBounds(AllocationResultView.RemainingDaysInfoTooltipAnchor, RemainingDaysInfoTooltip);
        }

        private void RefreshTooltipBounds(VisualElement tooltipAnchor, VisualElement tooltip)
        {
            Point info = tooltipAnchor.GetPositionOfViewInParent(TooltipContainer);
            
            double tooltipWidth = ComputeTooltipWidth();
            
            // Places the tooltip's top at the anchor's bottom edge, raised by 30 so the two
            // overlap.
            double top = info.Y + tooltipAnchor.Height - TOOLTIP_HEIGHT_OFFSET;
            // Centres the tooltip on the anchor, so a tooltip wider than its anchor starts left of
            // it.
            double left = info.X + (tooltipAnchor.Width - tooltipWidth) * .5;
            
            AbsoluteLayout.SetLayoutBounds(tooltip, new Rectangle(left, top, tooltipWidth, AbsoluteLayout.AutoSize));
        }

        private double ComputeTooltipWidth()
        {
            double width = TooltipContainer.Bounds.Width;
            double estimatedWidthTablet = UIConstants.MAX_WIDTH_TABLET * .5;
            
            // A container width of 320 gives coefficient 0 and a width of 250. A width equal to
            // MAX_WIDTH_TABLET gives coefficient 1 and half that maximum. The clamp keeps other
            // widths within that range.
            double coefficient = (width - STANDARD_SCREEN_WIDTH) / (UIConstants.MAX_WIDTH_TABLET - STANDARD_SCREEN_WIDTH);
            double delta = coefficient * (estimatedWidthTablet-TOOLTIP_WIDTH);
            
            return (delta + TOOLTIP_WIDTH).Clamp(TOOLTIP_WIDTH, estimatedWidthTablet);
        }
    }
}
