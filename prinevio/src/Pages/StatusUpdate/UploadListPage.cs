/*
 * Builds a tabbed upload list screen with a custom navigation bar in the header, a footer holding
 * one full-width send button, and two tabs for sent and archived uploads. The view model given to
 * the base constructor supplies every command wired here (back, help, send), so Vm is read
 * throughout construction once the base has been set up.
 */
using System.Collections.Generic;
using Xamarin.Forms;
using SeldeTo.Core.Component;
using SeldeTo.Core.Component.Navigation.Page.TabPage;
using prinevio.Sources.Pages.Constants;
using prinevio.Sources.Res;
using prinevio.Sources.Pages.Upload.List;
using prinevio.Sources.Pages.Upload.List.Archived;
using prinevio.Sources.Pages.Upload.List.Sent;

namespace prinevio.Sources.Pages.StatusUpdate
{
    public class UploadListPage : PeTabPage, IPageWithNavigationBar
    {
        #region VM
        /// <summary>
        /// Resolves the view model through the base class's generic Vm&lt;T&gt;() accessor each
        /// time it is read; this class caches nothing.
        /// </summary>
        public UploadListViewModel Vm { get { return Vm<UploadListViewModel>(); } }
        #endregion

        #region Components
        /// <summary>
        /// Kept as a property so GetNavigationBar can return the same instance that is placed in
        /// the header.
        /// </summary>
        public NavigationBar NavigationBar { get; private set; }

        public NavigationBar GetNavigationBar()
        {
            return NavigationBar;
        }
        #endregion

        public UploadListPage() : base(App.Locator.UploadList)
        {
            // The platform navigation bar is hidden because the custom NavigationBar below takes
            // its place in HeaderView.
            NavigationPage.SetHasNavigationBar(this, false);

            HeaderHeight = UIConstants.HEADER_HEIGHT;

            // The back button runs GoBackCommand, and the right-hand help icon, sized 25 by 25,
            // runs HelpCommand.
            NavigationBar = new NavigationBar
                {
                    Style = StylesConstants.NAVIGATION_BAR,
                    Title = AppResources.UploadListTitle,
                    BackCommand = Vm.GoBackCommand,
                    BackButtonIsVisible = true,
                    RightButtonIsVisible = true,
                    RightButtonNormalIconSource = "default_header_help.png",
                    RightButtonIconHeightRequest = 25,
                    RightButtonIconWidthRequest = 25,
                    RightButtonCommand = Vm.HelpCommand
                };

            var headerLayout = new StackLayout
            {
                HorizontalOptions = LayoutOptions.FillAndExpand,
                VerticalOptions = LayoutOptions.Start,
                Spacing = 0,
                Padding = 0
            };

            headerLayout.Children.Add(NavigationBar);

            HeaderView = headerLayout;

            // Of the 54, one pixel goes to the separator and 14 to the inner stack's top and
            // bottom padding of 7, which leaves roughly 39 for the button.
            FooterHeight = 54;

            // Uses the same width of 460 as MaxWidthTablet below.
            var footerLayout = new StackLayout
            {
                BackgroundColor = UIConstants.BACKGROUND_COLOR,
                WidthRequest = 460,
                HorizontalOptions = LayoutOptions.FillAndExpand,
                VerticalOptions = LayoutOptions.FillAndExpand,
                Spacing = 0,
                Children =
                    {
                        new BoxView
                            {
                                HorizontalOptions = LayoutOptions.FillAndExpand,
                                BackgroundColor = UIConstants.SEPARATOR_COLOR,
                                HeightRequest = UIConstants.OnePixel
                            },
                        new StackLayout
                            {
                                WidthRequest = 460,
                                HorizontalOptions = LayoutOptions.CenterAndExpand,
                                VerticalOptions = LayoutOptions.FillAndExpand,
                                Padding = 7,
                                Children =
                                    {
                                        new NormeZo.Commons.Components.ZaltevanNativeButton
                                            {
                                                // Tapping the button runs SendDocumentsCommand on
                                                // the view model.
                                                HorizontalOptions = LayoutOptions.FillAndExpand,
                                                VerticalOptions = LayoutOptions.FillAndExpand,

                                                Style = StylesConstants.GREEN_BUTTON,
                                                Text = AppResources.UploadListSentButton,
                                                Command = Vm.SendDocumentsCommand
                                            }
                                    }
                            }
                    }
            };

            FooterView = footerLayout;

            BackgroundColor = UIConstants.TIMELINE_BACKGROUND_COLOR;

            // Tab buttons are divided by separators 1 pixel wide and 20 high, and a 1-pixel line
            // runs under the bar.
            TabBarHeight = 35;
            TabBarBackgroundColor = UIConstants.BACKGROUND_COLOR;
            TabBarButtonSeparatorColor = UIConstants.SEPARATOR_COLOR;
            TabBarButtonSeparatorHeight = 20;
            TabBarButtonSeparatorWidth = UIConstants.OnePixel;
            TabBarBottomSeparatorColor = UIConstants.SEPARATOR_COLOR;
            TabBarBottomSeparatorHeight = UIConstants.OnePixel;
            TabBarSelectedButtonBottomBarIsVisible = false;

            MaxWidthTablet = 460;

            // Tab order follows list order: sent uploads first, archived second.
            TabbedPages = new List<ITabbedPage> { new UploadSentListPage (), new UploadArchivedListPage () };
        }
    }
}
