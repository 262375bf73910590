/*
 * Keeps its view model as the binding context of the inner Content, resolved from the dependency
 * resolver at construction. The view starts hidden and calls the view model's Init whenever
 * IsVisible turns true, so loading waits until the view is shown. Dispose detaches that handler.
 */
using System;
using System.ComponentModel;
using NormeZo.DI;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using prinevio.Sources.Pages;

namespace prinevio.Sources.Pages.Agent.AppointmentMaking.Pages.TimeSlotOrAgencyChoice.TimeSlotChoice
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class TimeSlotChoiceView : ScrollView, IDisposable
    {
        private bool _disposed;

        public TimeSlotChoiceView()
        {
            InitializeComponent();
            // Vm reads and writes Content.BindingContext, so InitializeComponent must run first to
            // create Content.
            Vm = DependencyResolver.Current.Resolve<ITimeSlotChoiceViewModel>();
            IsVisible = false;
            PropertyChanged += OnPropertyChanged;
        }

        private void OnPropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            // This runs on every change to visible, so hiding and showing the view again calls
            // Init again.
            if (e.PropertyName == nameof(IsVisible) && IsVisible)
            {
                Vm.Init();
            }
        }

        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        protected virtual void Dispose(bool disposing)
        {
            if (!_disposed)
            {
                if (disposing)
                {
                    PropertyChanged -= OnPropertyChanged;
                }
                _disposed = true;
            }
        }

        private ITimeSlotChoiceViewModel Vm
        {
            get => (ITimeSlotChoiceViewModel) Content.BindingContext;
            set => Content.BindingContext = value;
        }
    }
}
