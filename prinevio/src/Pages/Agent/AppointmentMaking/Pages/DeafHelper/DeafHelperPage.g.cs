namespace prinevio.Sources.Pages.Agent.AppointmentMaking.Pages.DeafHelper {
    public partial class DeafHelperPage : global::SeldeTo.Core.Component.Navigation.Page.PeContentPage {
        
        private IDeafHelperViewModel Vm => base.Vm<IDeafHelperViewModel>();
        
        public DeafHelperPage() : 
                base((global::SeldeTo.Core.Component.Navigation.IPePageViewModel)NormeZo.DI.DependencyResolver.Current.Resolve<IDeafHelperViewModel>()) {
            this.InitializeComponent();
            global::Xamarin.Forms.NavigationPage.SetHasNavigationBar(this, false);
            Vm.ResetNeeded += OnResetNeeded;
        }
        
        public override void RemoveListenersOnDispose() {
            if (Vm != null) {
                Vm.ResetNeeded -= OnResetNeeded;
            }
            base.RemoveListenersOnDispose();
        }
        
        private void OnResetNeeded(object sender, global::System.EventArgs e) {
            HelpChoiceButton.Reset();
            DeafAssistanceOptionsFrame.Reset();
        }
    }
}
