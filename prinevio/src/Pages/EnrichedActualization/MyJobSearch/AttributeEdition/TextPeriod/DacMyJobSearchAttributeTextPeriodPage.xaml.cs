/*
 * Code-behind for a page editing a text-and-period answer attribute: the constructor resolves its
 * view model through the dependency resolver and initializes it with the page configuration,
 * builds the XAML, then subscribes to calendar property changes. Choosing a calendar period or the
 * item disappearing unfocuses the text field; disposal detaches the handler and disposes the
 * calendar.
 */
using System.ComponentModel;
using prinevio.Sources.Pages.Component.Calendar;
using prinevio.Sources.Pages.EnrichedActualization.MyJobSearch.AttributeEdition.Components;
using SeldeTo.Core.Localization;
using NormeZo.Commons.Components;
using NormeZo.DI;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace prinevio.Sources.Pages.EnrichedActualization.MyJobSearch.AttributeEdition.TextPeriod
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class DacMyJobSearchAttributeTextPeriodPage
    {
        public DacMyJobSearchAttributeTextPeriodPage(
            AttributeEditionPageConfiguration<Model.EnrichedActualization.AnswerDetail.MyJobSearch.Attribute.ITextPeriodAnswerDetailAttribute> pageConfig )
            : base( DependencyResolver.Current.Resolve<DacMyJobSearchAttributeTextPeriodViewModel>() )
        {
            // Init runs before InitializeComponent, so the view model is configured before the
            // XAML controls are created.
            Vm.Init( pageConfig );
            InitializeComponent();

            // Calendar is created by InitializeComponent, so subscribing earlier would fail.
            AddListenersOnConstruction();
        }

        private new DacMyJobSearchAttributeTextPeriodViewModel Vm => Vm<DacMyJobSearchAttributeTextPeriodViewModel>();

        public override void OnItemDisappearing()
        {
            base.OnItemDisappearing();

            TextField.Unfocus();
        }

        private void AddListenersOnConstruction()
        {
            Calendar.PropertyChanged += HandleOnCalendarPropertyChanged;
        }

        public override void RemoveListenersOnDispose()
        {
            base.RemoveListenersOnDispose();

            Calendar.PropertyChanged -= HandleOnCalendarPropertyChanged;
            Calendar.Dispose();
        }

        private void HandleOnCalendarPropertyChanged( object sender, PropertyChangedEventArgs args )
        {
            // Only SelectedPeriod changes matter; other calendar property changes leave the text
            // field's focus alone.
            if ( args.PropertyName == nameof( Calendar.SelectedPeriod ) )
            {
                TextField.Unfocus();
            }
        }
    }
}
