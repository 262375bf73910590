/*
 * Shows a list of incoherence error strings on a page without a navigation bar, passing them to a
 * view model taken from the dependency container and clearing the list's selection after each tap.
 */
using System.Collections.Generic;
using SeldeTo.Core.Component.Navigation.Page;
using Xamarin.Forms;
using NormeZo.DI;

namespace prinevio.Sources.Pages.StatusUpdate.Incoherence
{
    public partial class StatusUpdateIncoherencePage : PeContentPage
    {
        public StatusUpdateIncoherencePage(List<string> incoherenceErrors) : base(DependencyResolver.Current.Resolve<StatusUpdateIncoherenceViewModel>())
        {
            InitializeComponent();
            NavigationPage.SetHasNavigationBar(this, false);

            Vm.IncoherenceErrors = incoherenceErrors;

            IncoherenceList.ItemTapped += (sender, e) =>
            {
                // Clearing the selection after a tap leaves no row highlighted.
                IncoherenceList.SelectedItem = null;
            };
        }

        public override void RemoveListenersOnDispose()
        {
            base.RemoveListenersOnDispose();
            IncoherenceList.RemoveBinding(ListView.HeaderProperty);
            IncoherenceList.HeaderTemplate = null;
        }

        public StatusUpdateIncoherenceViewModel Vm => Vm<StatusUpdateIncoherenceViewModel>();
    }
}
