/*
 * Hosts the appointment-making view in a backdrop whose drag icon toggles between Full and
 * Minimized. The toggle relies on a cached state that StateChanged updates only between
 * OnAppearing and OnDisappearing.
 */
using System;
using prinevio.Sources.Pages.Constants;
using NormeZo.UIComponents.Views.BackdropViews;
using NormeZo.Utils.Commands;
using Xamarin.Forms.Xaml;
using static NormeZo.UIComponents.Views.BackdropViews.DSBackdropState;

namespace prinevio.Sources.Pages.Agent.Components
{
  [XamlCompilation(XamlCompilationOptions.Compile)]
  public partial class AppointmentMakingBackdropView: DSBackdropView
  {
    private DSBackdropState _currentBackdropViewState;

    public AppointmentMakingBackdropView()
    {
      InitializeComponent();
      
      // Seeds the cache so the first click has a state to compare against.
      _currentBackdropViewState = InitialState;

      DragIconClickedCommand = new ExclusiveCommand(OnBackdropViewDragIconClicked);
    }

    public void OnAppearing()
    {
      AppointmentMakingView.OnAppearing();
      // Paired with the removal in OnDisappearing, so repeated appear cycles don't stack handlers.
      StateChanged += BackdropViewOnStateChanged;
    }

    public void OnDisappearing()
    {
      AppointmentMakingView.OnDisappearing();
      StateChanged -= BackdropViewOnStateChanged;
    }

    private async void OnBackdropViewDragIconClicked()
    {
      // Any state other than Full leads to Full.
      var newExpectedState = _currentBackdropViewState == Full ? Minimized : Full;
      await ChangeBackDropStateWithAnimation(newExpectedState);
    }

    private void BackdropViewOnStateChanged(object sender, DSBackdropState e)
    {
      _currentBackdropViewState = e;
    }
  }
}
