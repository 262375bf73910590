/*
 * Wraps an inner navigation bar control, created from markup as MyNavigationBar, and passes a
 * bindable RightButtonCommand on to it. Each new command value set on this property is copied into
 * the inner control's own RightButtonCommand. The constructor builds the markup first and then
 * sets the inner main layout's accessible name to the job profile page title.
 */
using SeldeTo.Core.Localization;
using System.Windows.Input;
using Xamarin.Forms;
using prinevio.Sources.Pages.Constants;
using prinevio.Sources.Res;

namespace prinevio.Sources.Pages.JobProfile.Components
{
    public partial class NavigationBar : StackLayout
    {
        /// <summary>
        /// The forwarding happens only in this change callback, so the inner control never reads
        /// the command from this property on its own.
        /// </summary>
        public static readonly BindableProperty RightButtonCommandProperty =
            BindableProperty.Create(
                propertyName: nameof(RightButtonCommand),
                returnType: typeof(ICommand),
                declaringType: typeof(NavigationBar),
                defaultBindingMode: BindingMode.TwoWay,
                propertyChanged: (bindable, oldValue, newValue) => ((bindable as NavigationBar).MyNavigationBar as SeldeTo.Core.Component.InternalNavigationBarCustomTitleContent).RightButtonCommand = newValue as ICommand
                );

        public ICommand RightButtonCommand
        {
            get { return (ICommand)GetValue(RightButtonCommandProperty); }
            set { SetValue(RightButtonCommandProperty, value); }
        }

        public NavigationBar()
        {
            InitializeComponent();

            // This must follow InitializeComponent, because MyNavigationBar does not exist until
            // the markup is built.
            AutomationProperties.SetName(MyNavigationBar.MainLayout, AppResources.JobProfilePageTitle);
        }
    }
}
