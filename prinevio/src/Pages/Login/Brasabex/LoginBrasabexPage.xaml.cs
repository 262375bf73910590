namespace prinevio.Sources.Pages.Login.Brasabex
{
    using SeldeTo.Core.Component;
    using SeldeTo.Core.Component.Navigation.Page;
    using NormeZo.DI;
    using Xamarin.Forms;

    /// <summary>
    /// LoginBrasabexPage class.
    /// </summary>
    public partial class LoginBrasabexPage : PeContentPage, IPageWithNavigationBar
    {
        /// <summary>
        /// Gets the NavigationBar.
        /// </summary>
        /// <returns>NavigationBar.</returns>
        public NavigationBar GetNavigationBar()
        {
            // Exposes the page's own header bar.
            return NavigationBar;
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="LoginBrasabexPage"/> class.
        /// </summary>
        public LoginBrasabexPage() : base(DependencyResolver.Current.Resolve<LoginBrasabexViewModel>())
        {
            this.InitializeComponent();
            // Hides the platform bar, because this page draws its own NavigationBar with back and
            // help buttons.
            NavigationPage.SetHasNavigationBar(this, false);
            this.BtnLogin.Clicked += () =>
            {
                // Blurs every field when the button is tapped, so pending input is finished and
                // the soft keyboard can close before sign-in runs; this handler sits beside the
                // bound LoginCommand.
                this.MyLoginEntry.FieldUnfocus();
                this.MyPasswordEntry.FieldUnfocus();
                this.MyPostCodeEntry.FieldUnfocus();
            };
        }

        /// <summary>
        /// Gets view model of login page.
        /// </summary>
        public LoginBrasabexViewModel Vm => this.Vm<LoginBrasabexViewModel>();
    }
}
