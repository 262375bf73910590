using System;
using Xamarin.Forms;

namespace SeldeTo.Core.Component.Navigation.Page
{
    /// <summary>
    /// Carousel page bound to its view model: it forwards appearing, disappearing and the back
    /// button to the view model, and removes its listeners when disposed.
    /// </summary>
    public class PeCarouselPage : CarouselPage, IDisposable
    {
        private readonly PeBasePage<PeCarouselPage, IPePageViewModel> _basePage;

        public PeCarouselPage(IPePageViewModel context)
        {
            _basePage = new PeBasePage<PeCarouselPage, IPePageViewModel>(this, context);
            BindingContext = context;
        }

        public T Vm<T>() where T : IPePageViewModel
        {
            return (T)_basePage.Vm;
        }

        protected override void OnAppearing()
        {
            base.OnAppearing();
            _basePage.OnAppearing();
        }

        protected override void OnDisappearing()
        {
            _basePage.OnDisappearing();
            base.OnDisappearing();
        }

        protected override bool OnBackButtonPressed()
        {
            return _basePage.OnBackButtonPressed();
        }

        public virtual void RemoveListenersOnDispose()
        {
        }

        public virtual void Dispose()
        {
            _basePage.Dispose(RemoveListenersOnDispose);
        }
    }
}
