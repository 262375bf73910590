/*
 * The cell at the end of a mail list shows either a loading animation or a reload button,
 * depending on the bound model's IsLoading flag. A binding-context change attaches the model and
 * sets both views without fading. Later IsLoading changes fade them instead. Playback is decided
 * in ToggleLoadingAnimation, which the lottie model and the fade callback both call.
 */
using NormeZo.CrossDevice;
using System;
using System.ComponentModel;
using NormeZo.DI;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using prinevio.Sources.Pages.Component;
using prinevio.Sources.Utils;

namespace prinevio.Sources.Pages.Mail.List.ListItems {
	[XamlCompilation(XamlCompilationOptions.Compile)]
	public partial class MailLoadNextViewCell : ViewCell {

		private const uint FADE_DURATION = 300;

		private readonly LottieViewModel _lottieVm;
		
		private MailLoadNextViewModel _vm;

		public MailLoadNextViewCell() {
			InitializeComponent();
			_lottieVm = DependencyResolver.Current.Resolve<LottieViewModel>();
			// ToggleLoadingAnimation is handed to the lottie model as its callback.
			_lottieVm.Initialize(ToggleLoadingAnimation);
		}

		private MailLoadNextViewModel Vm {
			get => _vm;
			// Unhooking the old model first keeps a reused cell from reacting to a model it no
			// longer shows, and prevents duplicate handlers.
			set {
				if (_vm != value) {
					if (_vm != null) {
						_vm.PropertyChanged -= HandleOnVmPropertyChanged;
					}
					_vm = value;
					if (_vm != null) {
						_vm.PropertyChanged += HandleOnVmPropertyChanged;
					}
				}
			}
		}

		private void HandleOnVmPropertyChanged(object sender, PropertyChangedEventArgs e) {
			if (Vm != null) {
				if (e.PropertyName.Equals(nameof(MailLoadNextViewModel.IsLoading))) {
					UpdateViewsVisibility(true);
				}
			}
		}

		protected override void OnAppearing() {
			base.OnAppearing();
			_lottieVm.OnAppearing();
		}

		protected override void OnDisappearing() {
			base.OnDisappearing();
			_lottieVm.OnDisappearing();
		}

		protected override void OnBindingContextChanged() {
			base.OnBindingContextChanged();
			Vm = BindingContext as MailLoadNextViewModel;
			if (Vm != null) {
				// Without fading, so a reused cell shows its state at once.
				UpdateViewsVisibility(false);
			}
		}

		private void ToggleLoadingAnimation() {
			MainThread.Invoke(() => {
				// Plays only when all three conditions hold, otherwise pauses.
				if (_lottieVm.IsAnimationEnabled && Vm != null && Vm.IsLoading) {
					LoadingAnimation.Play();
				} else {
					LoadingAnimation.Pause();	
				}
			});
		}

		private void UpdateViewsVisibility(bool isAnimated) {
			if (Vm != null) {
				MainThread.Invoke(() => {
					// Cancels running fades so a quick IsLoading flip cannot let an older fade
					// finish over the new state.
					LoadingAnimation.CancelAnimations();
					ReloadButton.CancelAnimations();
					PageUtils.FadeAnimated(LoadingAnimation, Vm.IsLoading, isAnimated, FADE_DURATION, _ => { ToggleLoadingAnimation(); });
					PageUtils.FadeAnimated(ReloadButton, !Vm.IsLoading, isAnimated, FADE_DURATION);
				});
			}
		}
	}
}
