/*
 * Shows a page for entering an appointment comment, backed by a view model resolved from the
 * dependency container with its navigation bar hidden. While the page is shown, focusing the
 * comment text area scrolls the content near its bottom; the focus handler is attached on
 * appearing and detached on disappearing.
 */
using System.Threading.Tasks;
using prinevio.Sources.Pages.Constants;
using SeldeTo.Core.Component.Navigation.Page;
using NormeZo.UIComponents.Controls.InputFields.Internals;
using NormeZo.UIComponents.DesignSystem;
using NormeZo.DI;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace prinevio.Sources.Pages.Agent.AppointmentMaking.Pages.CommentAppointment
{
    [XamlCompilation (XamlCompilationOptions.Compile)]
    public partial class CommentAppointmentPage : KeyboardAwareContentPage
    {
        private ICommentAppointmentViewModel Vm => Vm<CommentAppointmentViewModel>();

        public CommentAppointmentPage() : base(DependencyResolver.Current.Resolve<ICommentAppointmentViewModel>())
        {
            Vm.Init();
            InitializeComponent();
            NavigationPage.SetHasNavigationBar(this, false);
        }

        protected override void OnAppearing()
        {
            base.OnAppearing();
            // Subscribing before calling Focus lets this programmatic focus also trigger the
            // scroll.
            UserCommentTextArea.Focused += HandleOnFocus;
            UserCommentTextArea.Focus();
        }

        protected override void OnDisappearing()
        {
            base.OnDisappearing();
            // Pairs with the subscription in OnAppearing; without it, each appearance would add
            // another handler.
            UserCommentTextArea.Focused -= HandleOnFocus;
        }

        private void HandleOnFocus(object sender, FocusEventArgs e)
        {
            Device.BeginInvokeOnMainThread(async () =>
            {
                await Task.Delay(250);
                // The target offset stops 30 units short of the bottom: for a content height of
                // 1000 and a viewport of 600, it scrolls to 370.
                await ScrollViewContent.ScrollToAsync(0, 
                    ScrollViewContent.ContentSize.Height - ScrollViewContent.Height - 30, 
                    true);
            });
        }
    }
}
