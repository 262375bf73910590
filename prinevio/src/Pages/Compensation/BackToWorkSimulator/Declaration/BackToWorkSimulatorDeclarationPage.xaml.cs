/*
 * Runs the back-to-work simulator declaration screen with a view model resolved from the
 * dependency container and passed to the base page. The constructor initializes that view model,
 * builds the layout and reacts to size changes by telling the view model whether the width is
 * small. While the page is shown, focusing the monthly salary field scrolls the content near its
 * end.
 */
using prinevio.Sources.Pages.Constants;
using SeldeTo.Core.Component.Navigation.Page;
using System;
using System.Threading.Tasks;
using NormeZo.CrossDevice;
using NormeZo.DI;
using Xamarin.Forms;

namespace prinevio.Sources.Pages.Compensation.BackToWorkSimulator.Declaration
{
    public partial class BackToWorkSimulatorDeclarationPage : KeyboardAwareContentPage
    {
        public IBackToWorkSimulatorDeclarationViewModel Vm => Vm<IBackToWorkSimulatorDeclarationViewModel>();

        public BackToWorkSimulatorDeclarationPage() : base(DependencyResolver.Current.Resolve<IBackToWorkSimulatorDeclarationViewModel>())
        {
            Vm.Init(false);

            InitializeComponent();
            NavigationPage.SetHasNavigationBar(this, false);

            SizeChanged += HandleSizeChange;
        }

        #region Cycle de vie

        protected override void OnAppearing()
        {
            base.OnAppearing();

            // Attached on each appearance and detached in OnDisappearing, so repeated appearances
            // do not stack duplicate handlers.
            MonthlySalaryMonetaryField.Focused += HandleOnFocus;
        }

        protected override void OnDisappearing()
        {
            MonthlySalaryMonetaryField.Focused -= HandleOnFocus;

            base.OnDisappearing();
        }

        #endregion

        #region Gestion de la touche Back Android

        public override bool OnAndroidBackButtonPressed()
        {
            // An open month selector is closed first and the key is consumed (true); otherwise the
            // base handling applies.
            if (MonthSelector.IsFocused)
            {
                MonthSelector.Unfocus();
                return true;
            }

            return base.OnAndroidBackButtonPressed();
        }

        #endregion

        #region Méthodes privées

        private void HandleOnFocus(object sender, FocusEventArgs e)
        {
            Device.BeginInvokeOnMainThread(async () =>
            {
                if (Device.RuntimePlatform == Device.Android)
                {
                    // On Android the scroll starts 250 ms later.
                    await Task.Delay(250);
                }

                // Target offset is content height minus viewport height minus 30: with 1200 and
                // 800 it scrolls to 370, 30 units short of the bottom.
                await ScrollViewContent.ScrollToAsync(0, ScrollViewContent.ContentSize.Height - ScrollViewContent.Height - 30, true);
            });
        }

        private bool IsSmallScreen()
        {
            // A width equal to the threshold counts as small.
            return Width <= UIConstants.SMALL_SCREEN_WIDTH;
        }

        private void HandleSizeChange(object sender, EventArgs e)
        {
            MainThread.Invoke(() => Vm.UpdateTextsToFitWidth(IsSmallScreen()));
        }

        #endregion
    }
}
