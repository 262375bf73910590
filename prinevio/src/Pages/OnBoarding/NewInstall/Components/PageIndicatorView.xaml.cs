/*
 * Draws a row of page indicators, one per page, and animates the selection so that only the
 * current page's indicator is selected. Changing PageCount rebuilds the row and then reapplies the
 * current page. Changing CurrentPageNumber animates only the indicators whose state has to flip,
 * then refreshes the accessibility name.
 */
using prinevio.Sources.Res;
using NormeZo.UIComponents.Views.ContentViews;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace prinevio.Sources.Pages.OnBoarding.NewInstall.Components
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class PageIndicatorView : UIContentView
    {
        /// <summary>
        /// The default is 1 and the callback fires only on a change, so the row stays empty until
        /// PageCount is set to a value other than 1.
        /// </summary>
        public static readonly BindableProperty PageCountProperty =
            BindableProperty.Create(nameof(PageCount), typeof(int), typeof(PageIndicatorView), 1, BindingMode.OneWay,
                propertyChanged: (bindable, oldValue, newValue) => ((PageIndicatorView) bindable).UpdatePageCount());

        /// <summary>
        /// This is 1-based. A value outside 1..PageCount leaves no indicator selected.
        /// </summary>
        public static readonly BindableProperty CurrentPageNumberProperty =
            BindableProperty.Create(nameof(CurrentPageNumber), typeof(int), typeof(PageIndicatorView), 1, BindingMode.OneWay,
                propertyChanged: (bindable, oldValue, newValue) => ((PageIndicatorView) bindable).UpdateCurrentPageNumber());

        private const string UPDATE_PAGE_NUMBER_ANIMATION_NAME = "PageIndicatorView.UpdateCurrentPageNumber";

        public PageIndicatorView()
        {
            InitializeComponent();
        }

        private void UpdatePageCount()
        {
            // The row is rebuilt from scratch, so the new indicators start unselected, and
            // UpdateCurrentPageNumber then selects the right one.
            IndicatorsContainer.Children.Clear();

            for (var i = 0; i < PageCount; i++)
            {
                IndicatorsContainer.Children.Add(new IndicatorView());
            }

            UpdateCurrentPageNumber();
        }

        private void UpdateCurrentPageNumber()
        {
            // Stops any unfinished selection animation so that two runs don't fight over the same
            // indicators.
            this.AbortAnimation(UPDATE_PAGE_NUMBER_ANIMATION_NAME);

            var animation = new Animation();
            var itIndicatorPageNumber = 1;

            // The cast assumes every child is an IndicatorView, which holds because
            // UpdatePageCount adds only those. For example, with three pages and a move from 1 to
            // 2, indicator 1 deselects, indicator 2 selects, and indicator 3 is left alone.
            foreach (IndicatorView indicatorView in IndicatorsContainer.Children)
            {
                if (itIndicatorPageNumber == CurrentPageNumber)
                {
                    if (!indicatorView.IsSelected)
                    {
                        // Each child animation spans the full 0..1 range, so the select and the
                        // deselect play at the same time.
                        animation.Add(0, 1, indicatorView.Select());
                    }
                }
                else if (indicatorView.IsSelected)
                {
                    animation.Add(0, 1, indicatorView.Deselect());
                }

                itIndicatorPageNumber++;
            }

            animation.Commit(this, UPDATE_PAGE_NUMBER_ANIMATION_NAME);

            UpdateAccessibility();
        }

        private void UpdateAccessibility()
        {
            // The format string receives the current page first and the page count second.
            AccessibilityName = string.Format(AppResources.OnBoardingNewInstallPageIndicatorAccessibilityName, CurrentPageNumber, PageCount);
        }

        public int PageCount
        {
            get => (int) GetValue(PageCountProperty);
            set => SetValue(PageCountProperty, value);
        }

        public int CurrentPageNumber
        {
            get => (int) GetValue(CurrentPageNumberProperty);
            set => SetValue(CurrentPageNumberProperty, value);
        }
    }
}
