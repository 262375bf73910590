/*
 * A popup container that holds a stack of sub-pages over a blur background view. Adding and
 * removing sub-pages goes through the base multi-page. A current-page-changed handler tells the
 * new current page that it is appearing and the previous page that it is disappearing, then
 * updates PreviousPage. PopupPageService calls the animation methods in the order Preparing,
 * Appearing, Disappearing, Disposing. Each of these animates the current page's content and the
 * background view together. RemoveListenersOnDispose detaches the handler and disposes the
 * background.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using SeldeTo.Core.Component.Navigation.Page;
using prinevio.Sources.Pages.Component.Blur;
using prinevio.Sources.Pages.Component.PopupPages.Animations;
using NormeZo.Forms.Extras.Navigations.MultiNavigation;
using Xamarin.Forms;

namespace prinevio.Sources.Pages.Component.PopupPages
{
    public class PopupMultiPage : PeMultiPage, IPopupPage, IMultiPage
    {
        public static readonly BindableProperty IsAnimationEnabledProperty = BindableProperty.Create(
            nameof(IsAnimationEnabled),
            typeof(bool),
            typeof(PopupMultiPage),
            true);

        public static readonly BindableProperty AnimationProperty = BindableProperty.Create(
            nameof(Animation),
            typeof(IPageAnimation),
            typeof(PopupMultiPage));

        public PopupMultiPage(Page firstPage) : base(firstPage)
        {
            // Seeded with the first page so that the first current-page change can send it its
            // disappearing notice.
            PreviousPage = firstPage;
            BackgroundColor = Color.Transparent;
            // A move animation is the default; setting Animation to null turns all four animation
            // steps off, because CanAnimate checks for null.
            Animation = new MoveAnimation();
            BackgroundView = new PopupBlurOverlay
            {
                HorizontalOptions = LayoutOptions.Fill,
                VerticalOptions = LayoutOptions.Fill
            };
            CurrentPageChanged += HandleOnCurrentPageChanged;
        }

        public Page Page => this;
        public View BackgroundView { get; }

        public bool IsAnimationEnabled
        {
            get => (bool) GetValue(IsAnimationEnabledProperty);
            set => SetValue(IsAnimationEnabledProperty, value);
        }

        public IPageAnimation Animation
        {
            get => (IPageAnimation) GetValue(AnimationProperty);
            set => SetValue(AnimationProperty, value);
        }

        private Page PreviousPage { get; set; }

        /// <summary>
        /// ToList builds a new list on every read, so each call sees Children as they are at that
        /// moment, and changes to the returned list do not touch the page.
        /// </summary>
        public List<Page> SubPages => Children.ToList();

        public Task NavigateToSubPage(Page page)
        {
            // Returns an already completed task, so callers await nothing beyond the GoToPage call
            // itself.
            GoToPage(page);
            return Task.CompletedTask;
        }

        public void RemoveSubPage(Page page)
        {
            RemovePageFromNatif(page);
        }

        /// <summary>
        /// Removes the top sub-page; the last remaining one becomes current and is returned.
        /// </summary>
        public Task<Page> GoBackToPreviousSubPage()
        {
            // LastOrDefault passes null when there are no children; PopupPageManager calls this
            // only when more than one sub-page exists.
            RemovePageFromNatif(Children.LastOrDefault());
            return Task.FromResult(CurrentPage);
        }

        protected override void OnAppearing()
        {
            base.OnAppearing();
            // Popup-level appearing is forwarded to the current sub-page after the base handling;
            // disappearing notifies the child before the base handling.
            NotifyChildAppearing(CurrentPage);
        }

        protected override void OnDisappearing()
        {
            NotifyChildDisappearing(CurrentPage);
            base.OnDisappearing();
        }

        public override void RemoveListenersOnDispose()
        {
            CurrentPageChanged -= HandleOnCurrentPageChanged;
            (BackgroundView as IDisposable)?.Dispose();

            base.RemoveListenersOnDispose();
        }

        public override bool OnAndroidBackButtonPressed()
        {
            // The current PeContentPage handles the back button first; any other page type falls
            // through to the base behavior.
            if (CurrentPage is PeContentPage page)
            {
                return page.SendBackButtonPressed();
            }

            return base.OnAndroidBackButtonPressed();
        }

        private void NotifyChildAppearing(Page page)
        {
            (page as IPopupMultiPageItem)?.OnItemAppearing();
        }

        private void NotifyChildDisappearing(Page page)
        {
            (page as IPopupMultiPageItem)?.OnItemDisappearing();
        }

        private void HandleOnCurrentPageChanged(object sender, System.EventArgs args)
        {
            // The notifications run later on the main thread, so CurrentPage is read when the
            // queued action runs, not when the event fired. Example: switching from A to B sends B
            // its appearing notice, then A its disappearing notice, and stores B as PreviousPage.
            Device.BeginInvokeOnMainThread(() =>
            {
                NotifyChildAppearing(CurrentPage);
                NotifyChildDisappearing(PreviousPage);
                PreviousPage = CurrentPage;
            });
        }

        public void PreparingAnimation()
        {
            if (CanAnimate())
            {
                // Content is null when the current page is not a ContentPage, and the animation
                // receives that null.
                Animation.Preparing((CurrentPage as ContentPage)?.Content, this);
                Animation.Preparing(BackgroundView, this);
            }
        }

        public async Task AppearingAnimation()
        {
            if (CanAnimate())
            {
                var pageAnimation = Animation.Appearing((CurrentPage as ContentPage)?.Content, this);
                var backgroundAnimation = Animation.Appearing(BackgroundView, this);

                // The page and the background animate at the same time; this completes only when
                // both have finished.
                await Task.WhenAll(pageAnimation, backgroundAnimation);
            }
        }

        public async Task DisappearingAnimation()
        {
            if (CanAnimate())
            {
                var pageAnimation = Animation.Disappearing((CurrentPage as ContentPage)?.Content, this);
                var backgroundAnimation = Animation.Disappearing(BackgroundView, this);

                await Task.WhenAll(pageAnimation, backgroundAnimation);
            }
        }

        public void DisposingAnimation()
        {
            if (CanAnimate())
            {
                Animation.Disposing((CurrentPage as ContentPage)?.Content, this);
                Animation.Disposing(BackgroundView, this);
            }
        }

        private bool CanAnimate()
        {
            return IsAnimationEnabled && Animation != null;
        }
    }
}
