/*
 * Keeps the carousel and the view model's selected prerequisite item in step both ways. A swipe
 * writes the type of the item at the new position into the view model. When the view model reports
 * a change to that property, the page maps the value back to a type, finds the item's index and
 * scrolls the carousel there. Both handlers are attached in the constructor and removed on
 * dispose.
 */
using System.ComponentModel;
using prinevio.Sources.Model.AppointmentMaking;
using prinevio.Sources.Pages.Constants;
using SeldeTo.Core.Component.Navigation.Page;
using NormeZo.DI;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace prinevio.Sources.Pages.Agent.AppointmentMaking.Pages.VisioPrerequisite
{
    public partial class VisioPrerequisitePage : PeContentPage
    {
        private readonly VisioPrerequisiteTypeMapper _visioPrerequisiteTypeMapper;

        private IVisioPrerequisiteViewModel Vm => Vm<IVisioPrerequisiteViewModel>();

        public VisioPrerequisitePage() : base(DependencyResolver.Current
            .Resolve<IVisioPrerequisiteViewModel>())
        {
            InitializeComponent();
            NavigationPage.SetHasNavigationBar(this, false);
            // The mapper has to exist before the first UpdateDevicePrerequisiteView call just
            // below.
            _visioPrerequisiteTypeMapper = new VisioPrerequisiteTypeMapper();
            UpdateDevicePrerequisiteView();
            Vm.PropertyChanged += VmOnPropertyChanged;
            MyCarouselView.PositionChanged += CarouselPositionChanged;
        }

        private void VmOnPropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            if (e.PropertyName == nameof(Vm.SelectedCarouselItem))
            {
                UpdateDevicePrerequisiteView();
            }
        }
        
        private void CarouselPositionChanged(object sender, PositionChangedEventArgs positionChangedEventArgs)
        {
            // CurrentPosition indexes straight into CarouselItemsSource, so that list's order must
            // match the carousel's item order.
            Vm.SelectedCarouselItem = Vm.CarouselItemsSource[positionChangedEventArgs.CurrentPosition].VisioPrerequisiteType;
        }

        private void UpdateDevicePrerequisiteView()
        {
            var type = _visioPrerequisiteTypeMapper.From((string)Vm.SelectedCarouselItem);

            // FindIndex returns -1 when no item has the mapped type, and that -1 is passed to
            // ScrollTo unchanged.
            var index = Vm.CarouselItemsSource.FindIndex(vm => vm.VisioPrerequisiteType == type);

            MyCarouselView.ScrollTo(index);
        }
        
        public override void RemoveListenersOnDispose()
        {
            base.RemoveListenersOnDispose();
            // Unhooks both handlers so the view model and carousel stop calling into the disposed
            // page.
            Vm.PropertyChanged -= VmOnPropertyChanged;
            MyCarouselView.PositionChanged -= CarouselPositionChanged;
        }
    }
}
