/*
 * Runs a multi-step onboarding screen whose steps are held by a view model and changed by swipes,
 * button commands and the Android back button. Each step change fades out a set of views, moves
 * the view model forward or back, moves accessibility focus to the title, then fades a set of
 * views back in. A shared in-progress flag makes swipes do nothing while a transition or the
 * opening fade runs. The opening fade plays on first appearance only, and ending or skipping fades
 * everything out before the view model is told.
 */
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using prinevio.Sources.Pages.Constants;
using prinevio.Sources.Pages.OnBoarding.NewInstall.Components;
using SeldeTo.Core.Component.Navigation.Page;
using NormeZo.CrossDevice;
using NormeZo.DI;
using NormeZo.UIComponents.Utils.Accessibility;
using NormeZo.Utils.Commands;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace prinevio.Sources.Pages.OnBoarding.NewInstall
{
	[XamlCompilation(XamlCompilationOptions.Compile)]
	public partial class OnBoardingNewInstallPage : PeContentPage, IDisposable
	{
		#region Attributes

		/// <summary>
		/// Set on the first OnAppearing so that later appearances of the same page do not replay
		/// the opening fade.
		/// </summary>
		private bool _isDisplayed;
		/// <summary>
		/// Only the swipe handlers read this flag, so buttons and the back button are not held back
		/// by it.
		/// </summary>
		private bool _isAnimationInProgress;

		private bool _disposed;

		#endregion

		#region Properties

		/// <summary>
		/// Returns the view model that the constructor passed to the base class, typed to the
		/// onboarding interface.
		/// </summary>
		private IOnBoardingNewInstallViewModel Vm => Vm<IOnBoardingNewInstallViewModel>();

		#endregion

		#region Public methods

		public OnBoardingNewInstallPage() : base(DependencyResolver.Current.Resolve<IOnBoardingNewInstallViewModel>())
		{
			InitializeComponent();

			// NavigationBar
			NavigationPage.SetHasNavigationBar(this, false);

			// Next-page and last-page taps on the action button, and the skip tap, each go through
			// an ExclusiveCommand.
			ActionButton.NextPageCommand = new ExclusiveCommand(GoToNextPage);
			ActionButton.LastPageCommand = new ExclusiveCommand(EndOnBoarding);
			SkipButton.ClickedCommand = new ExclusiveCommand(SkipOnBoarding);

			_isDisplayed = false;
			_isAnimationInProgress = false;

			// Responsive UI
			SizeChanged += OnSizeChanged;
		}

		protected override void OnAppearing()
		{
			base.OnAppearing();

			CrossDeviceService.StatusBar.SetStatusBarStyle(UIConstants.StatusBarWhite.StatusBarStyle);

			if (!_isDisplayed)
			{
				PlayOpenOnBoardingAnimation();
				_isDisplayed = true;
			}
		}

		/// <summary>
		/// Returning true tells the caller that the press was handled, so leaving the page only
		/// happens from the first step.
		/// </summary>
		public override bool OnAndroidBackButtonPressed()
		{
			// En bas à gauche se trouvent les boutons ET les home et back buttons
			// On n'utilise donc pas la flèche du bottom bar pour revenir à l'écran précédent
			if (Vm.IsFirstPage)
			{
				return base.OnAndroidBackButtonPressed();
			}

			GoToPreviousPage();

			return true;
		}

		#endregion

		#region Private methods

		/// <summary>
		/// Swipes that arrive during a fade are dropped, so a step cannot change in the middle of a
		/// transition.
		/// </summary>
		private void OnLeftSwiped(object sender, SwipedEventArgs e)
		{
			if (_isAnimationInProgress)
			{
				return;
			}

			GoToNextPage();
		}

		private void OnRightSwiped(object sender, SwipedEventArgs e)
		{
			if (_isAnimationInProgress)
			{
				return;
			}

			GoToPreviousPage();
		}

		/// <summary>
		/// Going from the penultimate step to the last one also fades the action button and drops
		/// the skip button. In that case five views are hidden and four are shown, so SkipButton
		/// stays invisible.
		/// </summary>
		private void GoToNextPage()
		{
			if (Vm.IsLastPage)
			{
				return;
			}

			// go to next page when the skip button is visible
			// go to last page when MainActionButton is visible
			List<View> viewsToHide = !Vm.IsPenultimatePage
				? new List<View> { AnimatedImage, TitleLabel, MessageLabel }
				: new List<View> { SkipButton, AnimatedImage, TitleLabel, MessageLabel, ActionButton };

			List<View> viewsToShow = !Vm.IsPenultimatePage
				? new List<View> { AnimatedImage, TitleLabel, MessageLabel }
				: new List<View> { AnimatedImage, TitleLabel, MessageLabel, ActionButton };

			ChangePage(viewsToHide, viewsToShow, Vm.GoToNextPage);
		}

		/// <summary>
		/// This mirrors GoToNextPage: leaving the last step fades SkipButton back in together with
		/// the action button.
		/// </summary>
		private void GoToPreviousPage()
		{
			if (Vm.IsFirstPage)
			{
				return;
			}

			// go to previous page when the MainActionButton is visible
			// go to first page when skip button is visible
			List<View> viewsToHide = !Vm.IsLastPage
				? new List<View> { AnimatedImage, TitleLabel, MessageLabel }
				: new List<View> { AnimatedImage, TitleLabel, MessageLabel, ActionButton };

			List<View> viewsToShow = !Vm.IsLastPage
				? new List<View> { AnimatedImage, TitleLabel, MessageLabel }
				: new List<View> { SkipButton, AnimatedImage, TitleLabel, MessageLabel, ActionButton };

			ChangePage(viewsToHide, viewsToShow, Vm.GoToPreviousPage);
		}

		/// <summary>
		/// The view model changes only after the fade-out finishes, so the new content never shows
		/// half-faded. Focus moves to the title before the fade-in, and the flag clears only once
		/// the fade-in has completed.
		/// </summary>
		private void ChangePage(IEnumerable<View> viewsToHide, IEnumerable<View> viewsToShow, Action viewModelAction)
		{
			MainThread.Invoke(async () =>
			{
				_isAnimationInProgress = true;
				await PlayHideAnimation(viewsToHide);
				viewModelAction?.Invoke();
				AccessibilityUtils.FocusOnElement(TitleLabel);
				await PlayShowAnimation(viewsToShow);
				_isAnimationInProgress = false;
			});
		}

		private void EndOnBoarding()
		{
			MainThread.Invoke(async () =>
			{
				// The view model is called only after the fade-out task completes. SkipOnBoarding
				// follows the same order.
				await PlayEndOnBoardingAnimation();

				Vm.EndOnBoardingButtonClicked();
			});
		}

		private void SkipOnBoarding()
		{
			MainThread.Invoke(async () =>
			{
				await PlayEndOnBoardingAnimation();

				Vm.SkipOnBoardingButtonClicked();
			});
		}

		#region IDisposable

		public void Dispose()
		{
			Dispose(true);
			GC.SuppressFinalize(this);
		}

		/// <summary>
		/// Repeated calls do nothing once _disposed is set. The only cleanup is unhooking the
		/// SizeChanged handler.
		/// </summary>
		protected virtual void Dispose(bool disposing)
		{
			if (_disposed)
			{
				return;
			}

			if (disposing)
			{
				SizeChanged -= OnSizeChanged;
			}

			_disposed = true;
		}

		#endregion

		private void OnSizeChanged(object sender, EventArgs e)
		{
			// Depending on the device, we need to adjust the content padding
			bool isSmallScreen = (Width <= UIConstants.SMALL_SCREEN_WIDTH
					|| Height <= UIConstants.TABLET_SMALL_SCREEN_HEIGHT);

			// A screen counts as small when either dimension is at or below its threshold. This
			// branch only shrinks the layout, and nothing here restores the larger values.
			if (isSmallScreen)
			{
				ContentContainer.Padding = new Thickness(20);
				AnimatedImage.HeightRequest = 220;
				AnimatedImage.WidthRequest = 280;
				TitleLabel.Padding = new Thickness(0, 16);
				ActionButton.Padding = new Thickness(20);
			}
		}

		private void PlayOpenOnBoardingAnimation()
		{
			_isAnimationInProgress = true;
			var views = new List<View> { SkipButton, AnimatedImage, TitleLabel, MessageLabel, ActionButton, PageIndicator };

			// The callback runs once the fade-in ends; it focuses the title and re-enables swipes.
			OnBoardingAnimationManager.FadeIn(this, views, (value, finished) =>
			{
				AccessibilityUtils.FocusOnElement(TitleLabel);
				_isAnimationInProgress = false;
			});
		}

		private Task<bool> PlayEndOnBoardingAnimation()
		{
			_isAnimationInProgress = true;
			var tcs = new TaskCompletionSource<bool>();

			List<View> viewsToHide = new List<View> { SkipButton, AnimatedImage, TitleLabel, MessageLabel, ActionButton, PageIndicator };
			OnBoardingAnimationManager.FadeOut(this, viewsToHide, (value, finished) =>
			{
				// To avoid blocking the animation
				tcs.TrySetResult(true);
			});

			return tcs.Task;
		}

		/// <summary>
		/// Both helpers turn the callback-based fade into an awaitable task that completes when the
		/// callback runs.
		/// </summary>
		private Task<bool> PlayShowAnimation(IEnumerable<View> views)
		{
			var tcs = new TaskCompletionSource<bool>();
			OnBoardingAnimationManager.FadeIn(this, views, (value, finished) => { tcs.SetResult(true); });

			return tcs.Task;
		}

		private Task<bool> PlayHideAnimation(IEnumerable<View> views)
		{
			var tcs = new TaskCompletionSource<bool>();
			OnBoardingAnimationManager.FadeOut(this, views, (value, finished) => { tcs.SetResult(true); });

			return tcs.Task;
		}

		#endregion
	}
}
