/*
 * Resolves the calendar view model through the dependency resolver and hands it to the base page.
 * It then hides the navigation bar and forwards each tapped list row to the view model's command.
 * On dispose, it detaches the list's header binding and template after the base cleanup.
 */
using System.Runtime.CompilerServices;
using System.CodeDom.Compiler;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using SeldeTo.Core.Component.Navigation.Page;
using prinevio.Sources.Pages.StatusUpdate.Calendar.ManageMyCalendar;
using SeldeTo.Core.Localization;

namespace prinevio.Sources.Pages.StatusUpdate.Calendar.ManageMyCalendar
{
	public partial class StatusUpdateManageMyCalendarPage : PeContentPage
	{
		public StatusUpdateManageMyCalendarPage()
			: base(NormeZo.DI.DependencyResolver.Current.Resolve<StatusUpdateManageMyCalendarViewModel>())
		{
			InitializeComponent();

            NavigationPage.SetHasNavigationBar(this, false);

            ManageMyCalendarList.ItemTapped += (sender, e) => 
            {
                // The tapped row is read from SelectedItem before the selection is cleared,
                // because clearing it first would leave nothing to pass to the command.
                var tappedItem = (Model.StatusUpdateManagedPeriod)ManageMyCalendarList.SelectedItem;
                ManageMyCalendarList.SelectedItem = null;
                // The row is passed to the command only when CanExecute accepts it.
                if (Vm.SetCalendarItemCommand.CanExecute(tappedItem))
                {
                    Vm.SetCalendarItemCommand.Execute(tappedItem);
                }
            };
		}

        public StatusUpdateManageMyCalendarViewModel Vm => base.Vm<StatusUpdateManageMyCalendarViewModel>();

        public override void RemoveListenersOnDispose()
        {
            base.RemoveListenersOnDispose();

			// The header binding and its template are both released.
			ManageMyCalendarList.RemoveBinding(NormeZo.Commons.Components.ZaltevanListView.ZaltevanListView.HeaderProperty);
			ManageMyCalendarList.HeaderTemplate = null;
		}
	}
}
