/*
 * Builds a calendar list screen whose view model is resolved from the dependency container and
 * initialized before the XAML loads. The constructor hides the navigation bar and places the list
 * and a tips view in a relative layout. The list's top and height are derived from whether the
 * tips view is visible. Tapping the tips view asks the view model to close the tips.
 */
using SeldeTo.Core.Component;
using SeldeTo.Core.Component.Navigation.Page;
using prinevio.Sources.Pages.Constants;
using System;
using System.Collections.Generic;
using UiConstants = prinevio.Sources.Pages.Constants.UIConstants;
using NormeZo.Forms.Extras.Converters;
using NormeZo.UIComponents.Views.Labels;
using Xamarin.Forms;
using NormeZo.Commons.Components.ZaltevanListView;
using NormeZo.CrossDevice;
using NormeZo.DI;
using NormeZo.Utils.Commands;
using prinevio.Sources.Pages.Component;
using prinevio.Sources.Pages.StatusUpdate.Calendar.List.Components;

namespace prinevio.Sources.Pages.StatusUpdate.Calendar.List
{
	public partial class StatusUpdateCalendarListPage : PeContentPage
	{
        public StatusUpdateCalendarListViewModel Vm => Vm<StatusUpdateCalendarListViewModel>();

		public StatusUpdateCalendarListPage():base(DependencyResolver.Current.Resolve<StatusUpdateCalendarListViewModel>())
		{
            // Init runs before InitializeComponent, so the view model is prepared before the XAML
            // elements are created.
            Vm.Init();

			InitializeComponent();

            NavigationPage.SetHasNavigationBar(this, false);

            UpdateContentLayoutConstraint();

            UpdateTipsConstraint();

            // Deselect the item in the listview on tap to allow selecting
            // the same item several times if we want.
            CalendarList.ItemTapped += (sender, e) =>
            {
                // Clearing the selection right after the tap lets the same row fire again on the
                // next tap.
                CalendarList.SelectedItem = null;
            };

            Tips.TapCommand = new ExclusiveCommand((Action)(() => Vm.SetTipsClosed()), "default");
        }
		
        private void UpdateContentLayoutConstraint() 
        {
            // Navigation bar height plus the top safe-area inset; the list starts here when the
            // tips view is hidden.
            var headerHeight = UIConstants.NAVIGATION_BAR_HEIGHT + CrossDeviceService.ScreenArea.GetScreenAreaInsets().Top;

            MyRelativeLayout.Children.Add(
                CalendarList,
                Constraint.RelativeToParent((Func<RelativeLayout, double>)((parent) =>
                {
                    return parent.X;
                })),
                Constraint.RelativeToView(Tips,
                    (parent, view) =>
                    {
                        // When tips are visible, the list starts one pixel above the tips' bottom
                        // edge, overlapping it slightly.
                        return view.IsVisible ? view.Y + view.Height - UIConstants.OnePixel : headerHeight;
                    }),
                Constraint.RelativeToParent((Func<RelativeLayout, double>)((parent) =>
                {
                    return parent.Width;
                })),
                Constraint.RelativeToView(Tips,
                    (parent, view) =>
                    {
                        // For example, parent 800, header 64 and tips 100 give 645 plus one pixel
                        // when visible, or 736 when hidden.
                        return view.IsVisible ? parent.Height - headerHeight - view.Height + 9 + UIConstants.OnePixel : parent.Height - headerHeight;
                    })
            );           
        }

        private void UpdateTipsConstraint()
        {
            // The tips sit at a fixed offset below the top inset, with x and height left
            // unconstrained.
            var yConstainst = UIConstants.TIPS_Y_CONSTRAINT + CrossDeviceService.ScreenArea.GetScreenAreaInsets().Top;           

            MyRelativeLayout.Children.Add(
                Tips,
                null,
                Constraint.Constant(yConstainst),
                Constraint.RelativeToParent((Func<RelativeLayout, double>)((parent) =>
                {
                    return parent.Width;
                })),
                null
            );
        }
    }
}
