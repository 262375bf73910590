/*
 * Hosts the popup that offers a change of sign-in mode. The constructor resolves the view model
 * from the container, builds the XAML, then hands the exit callback to the view model. Once the
 * popup is attached to a parent, accessibility focus moves to its title.
 */
using Xamarin.Forms;
using NormeZo.DI;
using NormeZo.UIComponents.Utils.Accessibility;
using NormeZo.UIComponents.Views.Popups;

namespace prinevio.Sources.Pages.Auth.ModeSelection.ChangeModePopup
{
    public partial class AuthModeChangePopupView : AbstractActionSheetPopup
    {
        public AuthModeChangePopupView(AuthModeSelectionPageExitAction exitAction = null)
        {
            BindingContext = DependencyResolver.Current.Resolve<AuthModeChangePopupViewModel>();

            InitializeComponent();

            // Vm is an as-cast, so this call needs the resolved object to be an
            // AuthModeChangePopupViewModel; otherwise Vm is null.
            Vm.Init(exitAction);
        }

        protected override void OnParentSet()
        {
            base.OnParentSet();

            // Focus is queued on the main thread instead of being set inside OnParentSet itself.
            Device.BeginInvokeOnMainThread(() =>
            {
                AccessibilityUtils.FocusOnElement(TitleLabel);
            });
        }

        public override void Dismissed()
        {
            // we do nothing
        }

        /// <summary>
        /// Returns null if BindingContext holds any other type.
        /// </summary>
        public AuthModeChangePopupViewModel Vm => BindingContext as AuthModeChangePopupViewModel;
    }
}
