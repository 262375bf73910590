using System;
using NormeZo.DI;
using SeldeTo.Core.Services.LifeCycle.Pages;
using Xamarin.Forms;

namespace SeldeTo.Core.Component.Navigation.Page
{
    /// <summary>
    /// Content page bound to its view model: it forwards appearing, disappearing and the Android
    /// back button to the view model, and removes its listeners when disposed.
    /// </summary>
    public class PeContentPage : ContentPage, IPePageDelegate, IDisposable
    {
        private PeBasePage<PeContentPage, IPePageViewModel> _basePage;

        /// <summary>
        /// The context may be null and given later through SetContext.
        /// </summary>
        public PeContentPage(IPePageViewModel context)
        {
            SetContext(context);
        }

        /// <summary>
        /// Read by the platform to allow or block the swipe that goes back.
        /// </summary>
        public bool CanSwipeToGoBack { get; set; } = true;

        /// <summary>
        /// Read by the platform to let the page take several touches at once (a map's pinch).
        /// </summary>
        public bool EnableMultitouch { get; set; }

        public void SetContext(IPePageViewModel context)
        {
            _basePage = new PeBasePage<PeContentPage, IPePageViewModel>(this, context);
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

        /// <summary>
        /// The back button manager gets the press first (an open popup takes it); otherwise the
        /// page handles it.
        /// </summary>
        protected override bool OnBackButtonPressed()
        {
            if (DependencyResolver.Current.Resolve<IAndroidBackButtonManager>().OnBackButtonPressed(this, _basePage.Vm))
            {
                return true;
            }

            return OnAndroidBackButtonPressed();
        }

        /// <summary>
        /// Runs the view model's GoBackCommand; true when it ran.
        /// </summary>
        public virtual bool OnAndroidBackButtonPressed()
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
