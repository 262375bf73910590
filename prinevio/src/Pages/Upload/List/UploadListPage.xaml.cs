/*
 * Keeps the tabbed page's visible child page and the view model's CurrentTab in step in both
 * directions. A two-way mapper pairs each child page with a tab value. When the view model reports
 * a new CurrentTab, the page sets CurrentPage from it; when the user switches pages, the page
 * writes the matching tab back into the view model. The constructor's order matters: the mapper
 * and the PropertyChanged listener must exist before Vm.Initialize picks the first tab.
 */
using SeldeTo.Core.Component.Navigation.Page.TabPages;
using prinevio.Sources.Pages.Upload.List.Archived;
using prinevio.Sources.Pages.Upload.List.Sent;
using NormeZo.DI;
using NormeZo.Utils.Converters;
using Xamarin.Forms;

namespace prinevio.Sources.Pages.Upload.List
{
    public partial class UploadListPage : PeTabPage
    {
        private TwoWayMapper<ContentPage, UploadListTab> _pageTabMapper;

        public UploadListPage() : base(DependencyResolver.Current.Resolve<UploadListViewModel>())
        {
            InitializeComponent();
            NavigationPage.SetHasNavigationBar(this, false);
            InitializeTabPageMapping();
            AddListenersOnConstruction();

            Vm.Initialize();
            
            // CurrentTab's setter raises nothing when the value is unchanged, so if Initialize set
            // the tab it already held, only this call shows the right page.
            UpdateCurrentPage();
        }

        private UploadListViewModel Vm => Vm<UploadListViewModel>();

        private void AddListenersOnConstruction()
        {
            Vm.PropertyChanged += HandleOnVmPropertyChanged;
        }

        public override void RemoveListenersOnDispose()
        {
            base.RemoveListenersOnDispose();
            Vm.PropertyChanged -= HandleOnVmPropertyChanged;
            // The tab bar view in the header is disposed with the page, so the page can't be
            // reused after this runs.
            HeaderView.TabBarView.Dispose();
        }


        protected override void OnCurrentPageChanged()
        {
            base.OnCurrentPageChanged();
            // The write-back raises PropertyChanged, which calls UpdateCurrentPage and assigns the
            // page that is already current.
            UpdateCurrentTab();
        }

        private void InitializeTabPageMapping()
        {
            _pageTabMapper = new TwoWayMapper<ContentPage, UploadListTab>
            {
                {UploadsSentPage, UploadListTab.UploadSent},
                {ArchivedUploadsPage, UploadListTab.UploadArchived},
            };
        }

        private void HandleOnVmPropertyChanged(object sender, System.ComponentModel.PropertyChangedEventArgs e)
        {
            if (e.PropertyName == nameof(UploadListViewModel.CurrentTab))
            {
                UpdateCurrentPage();
            }
        }

        private void UpdateCurrentPage()
        {
           
            // The mapper is null until InitializeTabPageMapping runs, so any call before that, for
            // example from InitializeComponent, does nothing.
            if (Vm != null && _pageTabMapper != null)
            {
                CurrentPage = _pageTabMapper.From(Vm.CurrentTab);
            }
        }

        private void UpdateCurrentTab()
        {
          
            if (Vm != null && _pageTabMapper != null)
            {
                Vm.CurrentTab = _pageTabMapper.To(CurrentPage);
            }
        }
    }
}
