/*
 * Shows a list of status-change entries from a view model obtained through the dependency
 * resolver. The page subscribes to the view model's property changes, initialises it, and rebuilds
 * one item view per entry whenever StatusChangeList is reported changed. Each item shares
 * GetStatusChangeCommand. The loading view is told when the page appears or disappears, and the
 * subscription is removed on dispose.
 */
using SeldeTo.Core.Component.Navigation.Page;
using prinevio.Sources.Pages.StatusChange.List.Components;
using System.ComponentModel;
using NormeZo.DI;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using NormeZo.UIComponents.Views.Layouts;
using SeldeTo.Core.Localization;
using prinevio.Sources.Pages.Constants;
using SeldeTo.Core.Component;
using NormeZo.UIComponents.Views.Labels;
using prinevio.Sources.Pages.Component.Loading;

namespace prinevio.Sources.Pages.StatusChange.List
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class StatusChangeListPage : PeContentPage
    {
        public StatusChangeListViewModel Vm
        {
            get
            {
                return base.Vm<StatusChangeListViewModel>();
            }
        }

        public StatusChangeListPage() : base(DependencyResolver.Current.Resolve<StatusChangeListViewModel>())
        {
            Init();
            InitializeComponent();
            // Builds the items for data that is already loaded when the page is constructed, since
            // the handler only reacts to later change notifications. A null loading context skips
            // this.
            if (Vm.LoadingContext != null && Vm.LoadingContext.CurrentLoadingState == prinevio.Sources.Pages.Component.Loading.LoadingState.LOADED)
            {
                LoadItems();
            }
            NavigationPage.SetHasNavigationBar(this, false);
        }

        private void Init()
        {
            Vm.PropertyChanged += OnVmPropertyChanged;
            Vm.Init();
        }

        protected override void OnAppearing()
        {
            base.OnAppearing();
            LoadingView.OnAppearing();
        }

        protected override void OnDisappearing()
        {
            base.OnDisappearing();
            LoadingView.OnDisappearing();
        }

        private void OnVmPropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            // Because the property name is compared as a literal, renaming the view model property
            // without changing this string stops the list from refreshing.
            if (e.PropertyName == "StatusChangeList")
            {
                LoadItems();
            }
        }

        private void LoadItems()
        {
            // Clearing first makes each rebuild replace the earlier items instead of appending
            // duplicates. A null list leaves the layout empty.
            StatusChangeLayout.Children.Clear();
            if (Vm.StatusChangeList != null)
            {
                foreach (var item in Vm.StatusChangeList)
                {
                    StatusChangeLayout.Children.Add(new StatusChangeListItem()
                    {
                        StatusChange = item,
                        Command = Vm.GetStatusChangeCommand
                    });
                }
            }
        }

        public override void RemoveListenersOnDispose()
        {
            // Removing the handler keeps the view model from calling back into this page after it
            // is disposed.
            Vm.PropertyChanged -= OnVmPropertyChanged;
            base.RemoveListenersOnDispose();
        }
    }
}
