using Autofac;
using NormeZo.Application.LifeCycle;
using NormeZo.Forms.Extras.Navigations;
using NormeZo.UIComponents.Views.Images;
using prinevio.Sources.Bootstrap;
using prinevio.Sources.Res;
using prinevio.Sources.Services.Manager.LifeCycle.States;
using SeldeTo.Core.Component.Navigation.Page;
using SeldeTo.Core.Components.Onboarding.Services;
using SeldeTo.Core.Services.LifeCycleState;
using SeldeTo.Core.Services.Navigation;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

// The app's XAML is compiled when it builds, so a page needs no parsing when it opens.
[assembly: XamlCompilation(XamlCompilationOptions.Compile)]

namespace prinevio.Sources.Pages
{
    /// <summary>
    /// The application: its resources, the first page in a navigation page, the navigation
    /// services on that page, and the life-cycle state machine told of start, sleep and resume.
    /// The platform builds the container (AppInit) before creating it.
    /// </summary>
    public partial class App : Application
    {
        /// <summary>
        /// The container AppInit built; AppInit hands back the same one on each call.
        /// </summary>
        public static IContainer IocContainer { get; private set; }

        /// <summary>
        /// The native life cycle the Android activity reports to.
        /// </summary>
        public static NativeAndroidLifeCycleService NativeAndroidLifeCycle { get; private set; }

        public App()
        {
            // SvgImage looks its sources up among this assembly's resources first (it ships none, so
            // the images come from the platform's files).
            SvgImageUtils.Init(typeof(App).Assembly, null);

            // The styles the pages read through StylesConstants come from these resources.
            InitializeComponent();

            IocContainer = AppInit.Instance.Init();
            NativeAndroidLifeCycle = (NativeAndroidLifeCycleService) IocContainer.Resolve<INativeAndroidLifeCycleService>();

            // The onboarding page when one is due, else the home page.
            MainPage = new PeNavigationPage(IocContainer.Resolve<IOnboardingService>().GetOnboardingPage());

            // The multi-page navigation works on the Forms navigation; the navigation services on
            // the multi-page navigation, so the first page is on their stack.
            var navigation = IocContainer.Resolve<INavigation>();
            ((IFormsNavigationAware) navigation).Init(MainPage.Navigation);
            IocContainer.Resolve<IFormsNavigationAware>().Init(navigation);
            // The item picker (PeSelectSelector) shows its page modally on the Forms navigation.
            IocContainer.Resolve<IPeNavigationService>().InitializeWithForms(MainPage.Navigation, AppResources.Loading);

            StartLifeCycle();
        }

        /// <summary>
        /// The triggers start once the first state is entered.
        /// </summary>
        private async void StartLifeCycle()
        {
            await IocContainer.Resolve<ILifeCycleStateManager>().Start(typeof(StartLifeCycleState));
            await IocContainer.Resolve<ILifeCycleStateTrigger>().Init();
        }

        protected override void OnStart()
        {
            IocContainer.Resolve<IApplicationLifeCycleController>().NotifyAppStart();
        }

        protected override void OnSleep()
        {
            IocContainer.Resolve<IApplicationLifeCycleController>().NotifyAppSleep();
        }

        protected override void OnResume()
        {
            IocContainer.Resolve<IApplicationLifeCycleController>().NotifyAppResume();
        }

        /// <summary>
        /// Called by the Android activity once the page on top has had the back button: the pages
        /// and popups handle it themselves (PeContentPage through IAndroidBackButtonManager), so
        /// nothing is left to do at the application's level.
        /// </summary>
        public static void OnBackPressed()
        {
        }
    }
}
