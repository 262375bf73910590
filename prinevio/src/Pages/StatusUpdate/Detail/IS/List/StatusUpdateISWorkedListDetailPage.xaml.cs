/*
 * Shows a list of work periods whose view model is resolved from the dependency resolver and given
 * a status statement holding a collection of work period events. Tapping a row opens an action
 * sheet, and the chosen edit or delete text is passed to the view model's modify or delete method.
 * While the page is shown it watches DeclarationEvents for additions and, when the view model
 * raises OnChildAppear, scrolls to the newest item. Listeners are attached in OnAppearing and
 * detached in RemoveListenersOnDispose.
 */
using prinevio.Sources.Model.StatusUpdate.Declaration.Events;
using prinevio.Sources.Pages.Component;
using prinevio.Sources.Res;
using System;
using System.Linq;
using System.Threading.Tasks;
using NormeZo.DI;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace prinevio.Sources.Pages.StatusUpdate.Detail.IS.List
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class StatusUpdateISWorkedListDetailPage : SeldeTo.Core.Component.Navigation.Page.PeContentPage
    {
        public StatusUpdateISWorkedListDetailViewModel Vm => Vm<StatusUpdateISWorkedListDetailViewModel>();

        public StatusUpdateISWorkedListDetailPage(Model.StatusUpdate.Declaration.Statements.StatusStatement<ObservableDeclarationEventCollection<WorkPeriodDeclarationEvent>> question) : base(DependencyResolver.Current.Resolve<StatusUpdateISWorkedListDetailViewModel>())
        {
            // Assigned before InitializeComponent, so the view model already holds the question
            // when the XAML is built.
            Vm.QuestionSource = question;
            InitializeComponent();
            NavigationPage.SetHasNavigationBar(this, false);
        }

        /// <summary>
        /// Set when an item is added to a non-empty DeclarationEvents, and cleared once
        /// HandleOnChildAppearing has scrolled.
        /// </summary>
        private bool CollectionHasChanges = false;

        public async void OnItemTapped(object sender, ItemTappedEventArgs e)
        {
            string editText = AppResources.StatusUpdateISWorkPeriodEditText;
            string deleteText = AppResources.StatusUpdateISWorkPeriodDeleteText;
            string response = "";

            // Only Android shows a message as the sheet title; other platforms get a sheet with no
            // title.
            if (Device.RuntimePlatform == Device.Android)
            {
                response = await DisplayActionSheet(AppResources.StatusUpdateISWorkPeriodMessageText, AppResources.PopupStatusUpdateISDeleteConfirmationButtonCancel, null, editText, deleteText);
            }
            else
            {
                response = await DisplayActionSheet(null, AppResources.PopupStatusUpdateISDeleteConfirmationButtonCancel, null, editText, deleteText);
            }

            await Task.Delay(50);

            // The reply is matched by its text, so cancelling or dismissing the sheet matches
            // neither branch and nothing runs.
            if (response == editText)
            {
                await Vm.ModifyPeriod((WorkPeriodDeclarationEvent)e.Item);
            }
            else if (response == deleteText)
            {
                await Vm.DeletePeriod((WorkPeriodDeclarationEvent)e.Item);
            }
        }

        public void OnDeleteClicked(object sender, EventArgs e)
        {
            MenuItem menuItem = sender as MenuItem;

            // The menu item's CommandParameter is forwarded unchanged to ItemDeleteCommand.
            Vm.ItemDeleteCommand.Execute(menuItem.CommandParameter);
        }

        void AddEventsListener()
        {
            ISPeriodList.ItemTapped += HandleItemTapped;

            Vm.DeclarationEvents.CollectionChanged += (sender, e) =>
            {
                // Only Add actions set the flag; removals and resets leave it unchanged.
                if (e.Action == System.Collections.Specialized.NotifyCollectionChangedAction.Add
               && Vm.DeclarationEvents != null && Vm.DeclarationEvents.Count > 0)
                    CollectionHasChanges = true;
            };

            Vm.OnChildAppear += HandleOnChildAppearing;
        }

        void HandleOnChildAppearing()
        {
            if (CollectionHasChanges)
            {
                CollectionHasChanges = false;
                // With three periods after an add, the third is scrolled to the top of the list,
                // animated.
                ISPeriodList.ScrollTo(Vm.DeclarationEvents.Last(), ScrollToPosition.Start, true);
            }
        }

        void RemoveEventsListener()
        {
            if (Vm != null)
                Vm.OnChildAppear -= HandleOnChildAppearing;
            ISPeriodList.ItemTapped -= HandleItemTapped;
            ISPeriodList.RemoveBinding(ListView.HeaderProperty);
            ISPeriodList.HeaderTemplate = null;
        }

        protected override void OnAppearing()
        {
            base.OnAppearing();

            AddEventsListener();
        }

        public override void RemoveListenersOnDispose()
        {
            RemoveEventsListener();

            base.RemoveListenersOnDispose();
        }

        private void HandleItemTapped(object sender, ItemTappedEventArgs e)
        {
            // Clearing SelectedItem removes the selection highlight after each tap.
            ISPeriodList.SelectedItem = null;
        }
    }
}
