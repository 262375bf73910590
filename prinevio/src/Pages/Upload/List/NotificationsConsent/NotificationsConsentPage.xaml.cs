/*
 * Shows a notifications consent screen with no navigation bar, backed by a view model from the
 * dependency resolver. On first appearance it fades in the animation view and slides in the text
 * and buttons, then focuses the title for accessibility.
 */
using NormeZo.DI;
using NormeZo.UIComponents.Utils.Accessibility;
using SeldeTo.Core.Component.Navigation.Page;
using Xamarin.Forms;

namespace prinevio.Sources.Pages.Upload.List.NotificationsConsent
{
	public partial class NotificationsConsentPage : PeContentPage
	{
		private bool _animated;

		public NotificationsConsentPage() : base(DependencyResolver.Current.Resolve<INotificationsConsentViewModel>())
		{
			InitializeComponent();

			NavigationPage.SetHasNavigationBar(this, false);
		}

		protected override void OnAppearing()
		{
			base.OnAppearing();

			// Later appearances, such as returning from another page, skip the entrance
			// animations.
			if (_animated)
			{
				return;
			}

			var animator = new NotificationsAnimation(this);
			animator.FadeInLottieView(AnimationView, true);
			var viewsToAnimate = new VisualElement[]
			{
				TitleLabel,
				MessageLabel,
				ConsentNotificationButton,
				RefuseAction
			};
			animator.SlideInOtherViews(viewsToAnimate, OnAnimationFinished);

			_animated = true;
		}

		/// <summary>
		/// Runs even when the slide is cancelled, since both arguments are ignored.
		/// </summary>
		private void OnAnimationFinished(double finalValue, bool cancelled)
		{
			AccessibilityUtils.FocusOnElement(TitleLabel);
		}
	}
}
