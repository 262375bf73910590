using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using NormeZo.Forms.Extras.DeviceProxies;
using NormeZo.Forms.Extras.Navigations;
using NormeZo.Forms.Extras.Navigations.Configurations;
using NormeZo.Forms.Extras.Navigations.MultiNavigation;
using NormeZo.Forms.Extras.Navigations.PageFactories;
using NormeZo.Forms.Extras.Navigations.SimpleNavigation;
using prinevio.Tests.Support;
using Xamarin.Forms;
using Xunit;

namespace prinevio.Tests.FormsExtras
{
    /// <summary>
    /// The navigation chain as FormsExtrasModule builds it (blocks over the service over
    /// MultiNavigation over the app's NavigationPage), driven by page keys as the view models do.
    /// </summary>
    public class NavigationServiceTests
    {
        public class HomePage : ContentPage { }
        public class LoginPage : ContentPage { }
        public class FormPage : ContentPage { public FormPage(string title) { Title = title; } }
        public class DetailPage : ContentPage { }
        public class ConfirmPage : ContentPage { }

        readonly NavigationPage _root;
        readonly NavigationServiceWithBlocks _navigation;
        /// <summary>
        /// Each PageChanging event is added as "old&gt;new"; for example, opening FormPage from
        /// Home adds "HomePage&gt;FormPage".
        /// </summary>
        readonly List<string> _changing = new List<string>();

        /// <summary>
        /// xUnit makes a new instance for each test, so every test starts from a stack holding only
        /// HomePage and an empty `_changing`.
        /// </summary>
        public NavigationServiceTests()
        {
            FormsPlatform.Init();
            var registry = new NavigationRegistry();
            registry.Register<HomePage>("HomePage");
            // Registered with noHistory, so LoginPage is dropped from the stack once another page
            // opens over it.
            registry.Register<LoginPage>("LoginPage", noHistory: true);
            registry.Register<FormPage>("FormPage");
            registry.Register<DetailPage>("DetailPage");
            registry.Register<ConfirmPage>("ConfirmPage");
            _root = new NavigationPage(new HomePage());
            new Application { MainPage = _root };
            var multiNavigation = new MultiNavigation(new MultiPageRegistry(), new PageFactory());
            multiNavigation.Init(_root.Navigation);
            var service = new NavigationService(registry, new FormsDeviceProxyService());
            service.PageChanging += e => _changing.Add(e.OldPageKey + ">" + e.NewPageKey);
            _navigation = new NavigationServiceWithBlocks(service);
            // Init runs last, once MultiNavigation has been bound to the root's navigation, so the
            // service's pushes reach `_root`.
            _navigation.Init(multiNavigation);
        }

        /// <summary>What Forms shows, bottom first, modal pages last.</summary>
        string Screen() => string.Join(",", _root.Navigation.NavigationStack.Select(p => p.GetType().Name)
            .Concat(_root.Navigation.ModalStack.Select(p => "modal " + p.GetType().Name)));

        [Fact]
        public async Task NavigateTo_pushes_the_page_registered_under_the_key_made_with_the_arguments()
        {
            // The trailing "Form" reaches FormPage's constructor and becomes its Title, which is
            // checked below.
            await _navigation.NavigateTo("FormPage", true, false, "Form");

            Assert.Equal("HomePage,FormPage", Screen());
            Assert.Equal("Form", _navigation.Current.Page.Title);
            Assert.Equal(new[] { "HomePage>FormPage" }, _changing);
        }

        [Fact]
        public async Task A_no_history_page_leaves_the_history_when_the_next_page_opens()
        {
            await _navigation.NavigateTo("LoginPage");
            await _navigation.NavigateTo("DetailPage");

            Assert.Equal("HomePage,DetailPage", Screen());
        }

        [Fact]
        public async Task GoBack_returns_to_the_page_below()
        {
            await _navigation.NavigateTo("DetailPage");
            await _navigation.GoBack();

            Assert.Equal("HomePage", Screen());
            Assert.Equal("HomePage", _navigation.Current.PageKey);
            Assert.Equal("DetailPage>HomePage", _changing.Last());
        }

        [Fact]
        public async Task GoBackToRoot_leaves_only_the_root()
        {
            await _navigation.NavigateTo("FormPage", true, false, "Form");
            await _navigation.NavigateTo("DetailPage");
            // The stack is now HomePage, FormPage, DetailPage, ConfirmPage; GoBackToRoot must pop
            // all three.
            await _navigation.NavigateTo("ConfirmPage");
            await _navigation.GoBackToRoot();

            Assert.Equal("HomePage", Screen());
            Assert.False(_navigation.CanGoBack());
        }

        [Fact]
        public async Task A_page_over_a_modal_is_not_opened()
        {
            await _navigation.NavigateToModal("DetailPage");
            // This request is expected to leave both stacks unchanged while DetailPage is open as
            // a modal.
            await _navigation.NavigateTo("ConfirmPage");

            Assert.Equal("HomePage,modal DetailPage", Screen());
        }

        [Fact]
        public async Task GoBack_from_a_modal_closes_it()
        {
            await _navigation.NavigateToModal("DetailPage");
            await _navigation.GoBack();

            Assert.Equal("HomePage", Screen());
            Assert.Equal("HomePage", _navigation.Current.PageKey);
        }

        [Fact]
        public async Task The_pages_of_a_no_history_block_leave_the_history_at_the_next_page()
        {
            await _navigation.NavigateTo("FormPage", true, false, "Form");
            // Before the block the stack is HomePage, FormPage; DetailPage is opened inside the
            // block.
            _navigation.BeginNoHistoryBlock();
            await _navigation.NavigateTo("DetailPage");
            _navigation.EndNoHistoryBlock();
            // Opening ConfirmPage after the block ends takes the stack from HomePage, FormPage,
            // DetailPage to HomePage, ConfirmPage.
            await _navigation.NavigateTo("ConfirmPage");

            Assert.Equal("HomePage,ConfirmPage", Screen());
        }

        [Fact]
        public async Task Ending_a_nested_no_history_block_closes_the_inner_one()
        {
            await _navigation.NavigateTo("FormPage", true, false, "Form");
            _navigation.BeginNoHistoryBlock();
            await _navigation.NavigateTo("DetailPage");
            _navigation.BeginNoHistoryBlock();
            await _navigation.NavigateTo("ConfirmPage");
            // Only the inner block is ended here, while the outer one stays open.
            _navigation.EndNoHistoryBlock();
            // Going back from ConfirmPage lands on FormPage, so DetailPage is gone as well,
            // leaving HomePage, FormPage.
            await _navigation.GoBack();

            Assert.Equal("HomePage,FormPage", Screen());
        }

        [Fact]
        public async Task An_unregistered_key_throws_and_the_service_still_navigates()
        {
            await Assert.ThrowsAnyAsync<Exception>(() => _navigation.NavigateTo("NoSuchPage"));
            // The five-second bound makes a navigation that never completes after the failed key
            // fail the test instead of hanging it.
            await _navigation.NavigateTo("DetailPage").WaitAsync(TimeSpan.FromSeconds(5));

            Assert.Equal("HomePage,DetailPage", Screen());
        }
    }
}
