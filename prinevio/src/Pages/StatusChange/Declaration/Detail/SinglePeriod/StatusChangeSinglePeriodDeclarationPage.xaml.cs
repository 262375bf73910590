/*
 * Presents a single-period status-change declaration and animates an end-date section that opens
 * and closes. The constructor gets its view model from the dependency resolver and hands it the
 * status-change record. The page adds its handlers in OnAppearing and removes them in
 * OnDisappearing and on dispose. Date pickers validate their field when they lose focus, and the
 * job-seeking selector validates when it is checked. When the view model's HasEndDate changes,
 * ManageEndDateVisibility runs a named expand or collapse animation, and
 * AnimateEndDateExpandCollapseForFactor sets height, opacity, icon rotation and label width for
 * each frame.
 */
using System;
using System.ComponentModel;
using SeldeTo.Core.Component.Navigation.Page;
using prinevio.Sources.Model.StatusChange.Data;
using prinevio.Sources.Pages.Constants;
using prinevio.Sources.Pages.Component;
using prinevio.Sources.Res;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using UIConstants = prinevio.Sources.Pages.Constants.UIConstants;
using NormeZo.DI;
using NormeZo.UIComponents.Extensions;

namespace prinevio.Sources.Pages.StatusChange.Declaration.Detail.SinglePeriod
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class StatusChangeSinglePeriodDeclarationPage : PeContentPage
    {
        /// <summary>
        /// The two directions use separate animation names, so each direction can detect the other
        /// and abort it before starting.
        /// </summary>
        private const string END_DATE_EXPAND_ANIMATION_NAME = "EndDateExpand";
        private const string END_DATE_COLLAPSE_ANIMATION_NAME = "EndDateCollapse";
        /// <summary>
        /// Animation length in milliseconds, shared by expand and collapse.
        /// </summary>
        private const uint END_DATE_EXPAND_COLLAPSE_ANIMATION_DURATION = 300;



        /// <summary>
        /// The record is put on the view model before InitializeComponent, so it is already there
        /// when the XAML controls are created.
        /// </summary>
        public StatusChangeSinglePeriodDeclarationPage(IStatusChangeData statusChange) : base(DependencyResolver.Current.Resolve<StatusChangeSinglePeriodDeclarationViewModel>())
        {
            Vm.StatusChange = statusChange;
            InitializeComponent();
            NavigationPage.SetHasNavigationBar(this, false);
        }
        protected override void OnAppearing()
        {
            base.OnAppearing();
            // The view model, picker and selector handlers added here are removed again in
            // OnDisappearing, so repeated appearances do not register them twice.
            Vm.PropertyChanged += HandleViewModelPropertyChanged;

            StartDatePicker.Unfocused += HandleOnStartDatePickerUnfocused;
            EndDatePicker.Unfocused += HandleOnEndDatePickerUnfocused;
            MyIsLookingForAJobSelector.Checked += HandleOnIsLookingForAJobChecked;
            // The label's measured width depends on the page Width, so it is measured again
            // whenever the page is resized.
            SizeChanged += (sender, e) => { EndDateAddOrRemoveLabel.WidthRequest = GetLabelWidth(); };
        }

        protected override void OnDisappearing()
        {
            base.OnDisappearing();
            Vm.PropertyChanged -= HandleViewModelPropertyChanged;

            StartDatePicker.Unfocused -= HandleOnStartDatePickerUnfocused;
            EndDatePicker.Unfocused -= HandleOnEndDatePickerUnfocused;
            MyIsLookingForAJobSelector.Checked -= HandleOnIsLookingForAJobChecked;
        }

        /// <summary>
        /// Also detaches the handlers during disposal, and checks Vm for null before touching it.
        /// </summary>
        public override void RemoveListenersOnDispose()
        {
            base.RemoveListenersOnDispose();
            if (Vm != null)
            {
                Vm.PropertyChanged -= HandleViewModelPropertyChanged;
            }
            StartDatePicker.Unfocused -= HandleOnStartDatePickerUnfocused;
            EndDatePicker.Unfocused -= HandleOnEndDatePickerUnfocused;
            MyIsLookingForAJobSelector.Checked -= HandleOnIsLookingForAJobChecked;
        }

        private void HandleOnStartDatePickerUnfocused(object sender, FocusEventArgs e)
        {
            Vm.StartDate.Validate();
        }

        private void HandleOnEndDatePickerUnfocused(object sender, FocusEventArgs e)
        {
            Vm.EndDate.Validate();
        }

        private void HandleOnIsLookingForAJobChecked(object sender, EventArgs e)
        {
            Vm.IsLookingForAJob.Validate();
        }

        /// <summary>
        /// Handle end date lyout visibility animation synchronisation with HasEndDate ViewModel property changes.
        /// </summary>
        private void HandleViewModelPropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            // Only HasEndDate is handled, and the layout work is posted to the main thread because
            // it changes visual elements.
            if (e.PropertyName.Equals(nameof(Vm.HasEndDate)))
            {
                Device.BeginInvokeOnMainThread(() =>
                {
                    ManageEndDateVisibility();
                });
            }
        }

        private void ManageEndDateVisibility()
        {
            // UI PRE_COMPUTATION
            var endDateSize = EndDateLayout.Measure(Width, double.PositiveInfinity);
            // Measuring with unbounded height gives the section's full natural height, which is
            // the target for expand and the start for collapse.
            var containerHeight = endDateSize.Request.Height;
            // The label's current width is taken before its text changes, so the width animation
            // starts from what is on screen.
            var oldLabelWidth = EndDateAddOrRemoveLabel.Width;

            // EXPAND ANIMATION
            if (Vm.HasEndDate)
            {
                //Stop collapse animation if already running
                if (EndDateLayout.AnimationIsRunning(END_DATE_COLLAPSE_ANIMATION_NAME))
                {
                    EndDateLayout.AbortAnimation(END_DATE_COLLAPSE_ANIMATION_NAME);
                }

                //Reset potential previous animation
                EndDateLayout.HeightRequest = 0;
                // The section becomes visible at height zero, so it grows from nothing instead of
                // appearing at full size.
                EndDateLayout.IsVisible = true;
                EndDateAddOrRemoveLabel.IsVisible = false;

                //Compute labels width
                EndDateAddOrRemoveLabel.Text = AppResources.StatusChangeSinglePeriodRemoveEndDateLabel;
                // The label briefly holds the remove text only to measure the target width. It
                // then gets the add text back at the old width, so nothing visibly jumps before
                // the animation runs.
                var newLabelWidth = GetLabelWidth();

                //Animation start reset
                EndDateAddOrRemoveLabel.WidthRequest = oldLabelWidth;
                EndDateAddOrRemoveLabel.Text = AppResources.StatusChangeSinglePeriodAddEndDateLabel;
                EndDateAddOrRemoveLabel.IsVisible = true;

                //Expand animation start
                EndDateLayout.Animator().Animate(END_DATE_EXPAND_ANIMATION_NAME, (completionRate) =>
                {
                    // Here the factor is the completion rate. Height goes from 0 to
                    // containerHeight and the icon turns from 0 to 45 degrees.
                    AnimateEndDateExpandCollapseForFactor(containerHeight, completionRate, oldLabelWidth, newLabelWidth, completionRate);
                }, 16, END_DATE_EXPAND_COLLAPSE_ANIMATION_DURATION, Easing.CubicOut, (f, cancelled) =>
                {
                    // A HeightRequest of -1 gives sizing back to layout. The cancelled flag is not
                    // checked, so this end state is applied whenever the callback runs.
                    EndDateLayout.HeightRequest = -1;
                    EndDateLayout.Opacity = 1;
                    EndDateAddOrRemoveIcon.Rotation = 45;
                    EndDateAddOrRemoveLabel.Text = AppResources.StatusChangeSinglePeriodRemoveEndDateLabel;
                    // On iOS the label keeps its measured width explicitly. On other platforms the
                    // width goes back to automatic.
                    EndDateAddOrRemoveLabel.WidthRequest = Device.RuntimePlatform == Device.iOS ? newLabelWidth : -1;
                }, null);
            }
            else //COLLAPSE ANIMATION
            {
                //Compute new label width
                EndDateAddOrRemoveLabel.Text = AppResources.StatusChangeSinglePeriodAddEndDateLabel;
                var newLabelWidth = GetLabelWidth();

                //Animation start reset
                EndDateAddOrRemoveLabel.WidthRequest = oldLabelWidth;

                //Stop expand animation if already running
                if (EndDateLayout.AnimationIsRunning(END_DATE_EXPAND_ANIMATION_NAME))
                {
                    EndDateLayout.AbortAnimation(END_DATE_EXPAND_ANIMATION_NAME);
                }

                //Collapse animation start
                EndDateLayout.Animator().Animate(END_DATE_COLLAPSE_ANIMATION_NAME, (completionRate) =>
                {
                    // Height, opacity and rotation use 1 - completionRate, so they run back from
                    // full to zero, while the label shrink uses completionRate directly.
                    AnimateEndDateExpandCollapseForFactor(containerHeight, 1 - completionRate, oldLabelWidth, newLabelWidth, completionRate);
                }, 16, END_DATE_EXPAND_COLLAPSE_ANIMATION_DURATION, Easing.CubicOut, (f, cancelled) =>
                {
                    // The height request is reset after hiding, so the next Measure gives the
                    // natural height again.
                    EndDateLayout.IsVisible = false;
                    EndDateLayout.HeightRequest = -1;
                    EndDateLayout.Opacity = 0;
                    EndDateAddOrRemoveIcon.Rotation = 0;
                    // This mirrors the expand end state with the platforms swapped: an explicit
                    // width off iOS, automatic width on iOS.
                    EndDateAddOrRemoveLabel.WidthRequest = Device.RuntimePlatform == Device.iOS ? -1 : newLabelWidth;
                }, null);
            }
        }

        private double GetLabelWidth()
        {
            // Rounds up so the label is never narrower than its text. For example, 87.3 becomes
            // 88.
            return Math.Ceiling(EndDateAddOrRemoveLabel.Measure(Width, double.PositiveInfinity).Request.Width);
        }

        private void AnimateEndDateExpandCollapseForFactor(double containerHeight, double animationFactor, double oldLabelWidth, double newLabelWidth, double labelAnimationFactor)
        {
            EndDateLayout.HeightRequest = containerHeight * animationFactor;
            EndDateLayout.Opacity = animationFactor;
            EndDateAddOrRemoveIcon.Rotation = 45 * animationFactor;
            // A growing label uses animationFactor: old 80, new 120, factor 0.5 gives 100. A
            // shrinking label uses labelAnimationFactor: old 120, new 80, factor 0.25 gives 110.
            if (oldLabelWidth < newLabelWidth)
            {
                EndDateAddOrRemoveLabel.WidthRequest = oldLabelWidth + ((newLabelWidth - oldLabelWidth) * animationFactor);
            }
            else
            {
                EndDateAddOrRemoveLabel.WidthRequest = oldLabelWidth - ((oldLabelWidth - newLabelWidth) * labelAnimationFactor);
            }
        }

        /// <summary>
        /// A typed view of the base page's view model.
        /// </summary>
        public StatusChangeSinglePeriodDeclarationViewModel Vm => Vm<StatusChangeSinglePeriodDeclarationViewModel>();
    }
}
