namespace prinevio.Sources.Pages.EnrichedActualization.Summary.Components.MyActivities {
    using global::Xamarin.Forms;
    using global::Xamarin.Forms.Xaml;
    
    
    public partial class MyActivitiesSummaryView : global::Xamarin.Forms.ContentView {
        
        public MyActivitiesSummaryView() {
            this.InitializeComponent();
            this.Vm = global::NormeZo.DI.DependencyResolver.Current.Resolve<global::prinevio.Sources.Pages.EnrichedActualization.Summary.Components.MyActivities.MyActivitiesSummaryViewModel>();
        }
        private MyActivitiesSummaryViewModel Vm {
            get {
                return ((MyActivitiesSummaryViewModel)(((global::Xamarin.Forms.BindableObject)(this.Content)).BindingContext));
            }
            set {
                ((global::Xamarin.Forms.BindableObject)(this.Content)).BindingContext = value;
            }
        }
    }
}
