/*
 * A scroll view that pulls its view model from the dependency resolver, stores it as the binding
 * context of its content and starts hidden. Each time it turns visible it calls the view model's
 * Init, so the data it shows is rebuilt on every showing. Dispose detaches the visibility handler.
 */
using System;
using System.ComponentModel;
using NormeZo.DI;
using prinevio.Sources.Pages.Agent.AppointmentMaking.Pages.TimeSlotOrAgencyChoice.AgencyChoice.Components;

using Xamarin.Forms;

namespace prinevio.Sources.Pages.Agent.AppointmentMaking.Pages.TimeSlotOrAgencyChoice.AgencyChoice
{
    public partial class AgencyChoiceView : ScrollView, IDisposable
    {
        bool _disposed;

        public AgencyChoiceView()
        {
            InitializeComponent();
            // Vm writes to Content.BindingContext, so this must come after InitializeComponent; a
            // null Content would throw here.
            Vm = DependencyResolver.Current.Resolve<IAgencyChoiceViewModel>();
            // Starting hidden means the first switch to visible raises PropertyChanged and so
            // triggers the first Init.
            IsVisible = false;
            PropertyChanged += OnPropertyChanged;
        }

        void OnPropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            // Both checks are needed: becoming hidden also raises IsVisible changes but must not
            // reinitialize.
            if ((e.PropertyName == nameof(IsVisible)) && IsVisible)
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

        IAgencyChoiceViewModel Vm
        {
            get => (IAgencyChoiceViewModel)Content.BindingContext;
            set => Content.BindingContext = value;
        }
    }
}
