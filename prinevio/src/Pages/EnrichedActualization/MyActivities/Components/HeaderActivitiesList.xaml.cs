using System;
using System.Linq;

using prinevio.Sources.Extensions;
using prinevio.Sources.Pages.Constants;
using prinevio.Sources.Pages.EnrichedActualization.MyActivities.Components.Period;
using NormeZo.Commons.Components;
using Xamarin.Forms;

namespace prinevio.Sources.Pages.EnrichedActualization.MyActivities.Components
{
    public partial class HeaderActivitiesList : ContentView
	{
        #region Constants

        const double STANDARD_SCREEN_WIDTH = 320.0;    // Minimal screen size. Smart phone size.

        const double TIPS_WIDTH = 250.0;               // Minimal size for the tip.
        const double TIPS_ARROW_POS_FROM_LEFT = 31.0;  // Position of the top arrow.

        #endregion


        #region Fields

        PeriodView _activityView;

        #endregion


        #region Constructor

        public HeaderActivitiesList()
        {
            InitializeComponent();
        }

        #endregion


        #region Override methods

        protected override void OnBindingContextChanged()
        {
            base.OnBindingContextChanged();

            // Only a PeriodView whose notification image is visible can anchor the tip; without
            // one the tip keeps its XAML bounds of zero.
            View activityView = PreloadedItems?.ItemsLayout?.Children?.FirstOrDefault(view => view is PeriodView periodView && periodView.NotificationImageExt.IsVisible);

            // We only refresh the height position of the tips if we have a preloaded period.
            if(activityView != null)
            {
                activityView.SizeChanged += ActivityView_SizeChanged;
                // The handler is attached before this field is set; it is read only when the event
                // fires, which happens after this assignment.
                _activityView = activityView as PeriodView;
            }
        }

        protected override void OnSizeAllocated(double width, double height)
        {
            base.OnSizeAllocated(width, height);

            RefreshTipsBounds();
        }

        #endregion


        #region Events methods

        void ActivityView_SizeChanged(object sender, EventArgs e)
        {
            // Event will not fired anymore if activityView is null.
            _activityView.SizeChanged -= ActivityView_SizeChanged;

            RefreshTipsBounds();
        }

        #endregion


        #region Private methods

        void RefreshTipsBounds()
        {
            // Nothing to anchor to, so the tip bounds are left as they are.
            if(_activityView is null)
            {
                return;
            }

            // We set the top of the tips just next to the bottom of the preloaded view.
            var newActivityPos = _activityView.NotificationImageExt.GetPositionOfViewInParent(Tips.Parent as VisualElement);
            double _tipsWidth = ComputeTipsWidth();

            double tipsTop = newActivityPos.Y + _activityView.NotificationImageExt.Height;
            // Shifts the tip left so its arrow, drawn TIPS_ARROW_POS_FROM_LEFT from the left edge,
            // ends at the image center: with a 250 wide tip, left = center - 219.
            double tipsLeft = newActivityPos.X
                + _activityView.NotificationImageExt.Width * 0.5                             // Center of the notification image
                - (_tipsWidth - TIPS_ARROW_POS_FROM_LEFT);                                    // Position of large tips in front of the image

            AbsoluteLayout.SetLayoutBounds(Tips, new Rectangle(tipsLeft, tipsTop, _tipsWidth, AbsoluteLayout.AutoSize));
        }


        double ComputeTipsWidth()
        {
            var previousScreenSize = STANDARD_SCREEN_WIDTH;
            // Before the items layout exists the phone width is used, giving the minimal 250 tip
            // width.
            if(PreloadedItems != null)
            {
                previousScreenSize = PreloadedItems.Bounds.Width;
            }

            var newDesiredWidth = UIConstants.MAX_WIDTH_TABLET * 0.5;
            var previousScreenWidth = STANDARD_SCREEN_WIDTH;
            var previousDesiredWidth = TIPS_WIDTH;

            // Linear interpolation of the tip width between the 320 phone width (250) and the
            // tablet width (half of MAX_WIDTH_TABLET); the clamp holds it inside that range for
            // narrower or wider layouts.
            var factor = (previousScreenSize - previousScreenWidth) / (UIConstants.MAX_WIDTH_TABLET - previousScreenWidth);
            var newWidth = factor * (newDesiredWidth - previousDesiredWidth);
            return (newWidth + previousDesiredWidth).Clamp(TIPS_WIDTH, newDesiredWidth);
        }

        #endregion
    }
}
