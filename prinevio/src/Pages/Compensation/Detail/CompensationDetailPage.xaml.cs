/*
 * Shows compensation details in two collapsible sections, allocation request and compensation
 * information, each with a title bar that toggles it. The constructor resolves the view model,
 * then sets each section's starting state from the menu item status type. It also wires both title
 * commands to log a tracking event and toggle their section. Two flags hold each section's
 * expanded state, and ExpandCollapse animates height, opacity and the title icon's rotation. The
 * view model subscription made here is removed again in RemoveListenersOnDispose.
 */
using System;
using System.ComponentModel;
using NormeZo.Commons.Components;
using NormeZo.DI;
using NormeZo.UIComponents.Extensions;
using Xamarin.Forms;
using SeldeTo.Core.Component.Navigation.Page;
using prinevio.Sources.Pages.Compensation.Detail.AllocationRequest;
using prinevio.Sources.Pages.Constants;
using NormeZo.Utils.Commands;
using prinevio.Sources.Pages.Compensation.Detail.CompensationSummary;
using prinevio.Sources.Pages.Compensation.Detail.Components;
using prinevio.Sources.Pages.Home.MenuItems.Compensation;

namespace prinevio.Sources.Pages.Compensation.Detail
{
    public partial class CompensationDetailPage : PeContentPage
    {

        #region Constants

        /// <summary>
        /// Each prefix is joined with the layout's ToString() to name an animation, so the two
        /// sections get separate handles and an expand can abort that same layout's running
        /// collapse, and the reverse.
        /// </summary>
        private const string EXPAND_PREFIX_ANIMATION_NAME = "Expand";
        private const string COLLAPSE_PREFIX_ANIMATION_NAME = "Collapse";
        /// <summary>
        /// Milliseconds for a toggle by the user; programmatic refreshes pass 1 so the change is
        /// practically instant.
        /// </summary>
        private const uint EXPAND_COLLAPSE_ANIMATION_DURATION = 300;

        #endregion

        #region Variables

        /// <summary>
        /// The last requested state of each section; a call with a null expanded argument flips it,
        /// and RefreshItemType sets both explicitly.
        /// </summary>
        private bool _isAllocationRequestExpanded = true;
        private bool _isCompensationExpanded = true;

        #endregion

        #region Getters

        public CompensationDetailViewModel Vm => Vm<CompensationDetailViewModel>();

        public StackLayout AllocationRequestExpandableView => AllocationRequestView.ExpandableView;
        public CompensationTitle AllocationRequestExpandableViewAction => AllocationRequestView.ExpandableViewAction;

        public StackLayout CompensationExpandableView => CompensationInformationsView.ExpandableView;
        public CompensationTitle CompensationExpandableViewAction => CompensationInformationsView.ExpandableViewAction;

        #endregion

        #region Constructeur

        public CompensationDetailPage() : base(DependencyResolver.Current.Resolve<CompensationDetailViewModel>())
        {
            InitializeComponent();
            // Init runs before the handler is attached, so property changes raised during Init do
            // not reach HandleVmPropertyChanged; the RefreshItemType call below sets the initial
            // state instead.
            Vm.Init();
            NavigationPage.SetHasNavigationBar(this, false);
            Vm.PropertyChanged += HandleVmPropertyChanged;
            RefreshItemType();
            SetRadiusPositionOnPaymentHistoricItem();
            // A tap first records the tracking event, then flips the section with the full
            // animation duration.
            AllocationRequestExpandableViewAction.Command = new ExclusiveCommand(() =>
            {
                Vm?.Tracker.AllocationRequestExpandCollapseButtonClicked(Vm);
                ExpandCollapseAllocationRequest(EXPAND_COLLAPSE_ANIMATION_DURATION);
            });
            CompensationExpandableViewAction.Command = new ExclusiveCommand(() =>
            {
                Vm?.Tracker.CompensationExpandCollapseButtonClicked(Vm);
                ExpandCollapseCompensation(EXPAND_COLLAPSE_ANIMATION_DURATION);
            });
        }

        #endregion

        #region Livecycle

        protected override void OnAppearing()
        {
            base.OnAppearing();
            LoadingView.OnAppearing();
        }

        protected override void OnDisappearing()
        {
            base.OnDisappearing();
            LoadingView.OnDisappearing();
        }

        private void HandleVmPropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            // Matched by string, so renaming MenuItemStatus on the view model would silently stop
            // these refreshes.
            if (e.PropertyName.Equals("MenuItemStatus"))
            {
                RefreshItemType();
            }
        }

        #endregion

        #region Refresh methods

        private void RefreshItemType()
        {
            // The work is queued on the UI thread because it changes views, so it runs after this
            // method returns, not inside the constructor or the property change.
            Device.BeginInvokeOnMainThread(() =>
            {
                if (Vm != null)
                {
                    CompensationMenuItemStatusType type = Vm.MenuItemStatus.Type;
                    // ALLOCATION_REQUEST opens the allocation section and closes compensation;
                    // every other type does the opposite, so exactly one section ends up expanded.
                    switch (type)
                    {
                        case CompensationMenuItemStatusType.ALLOCATION_REQUEST:
                            ExpandCollapseAllocationRequest(1, true);
                            ExpandCollapseCompensation(1, false);
                            break;
                        default:
                            ExpandCollapseCompensation(1, true);
                            ExpandCollapseAllocationRequest(1, false);
                            break;
                    }
                }
            });
        }

        private void SetRadiusPositionOnPaymentHistoricItem()
        {
            // Kept when there is no summary view model. Otherwise the four branches cover every
            // combination of the two booleans, so one of them always replaces it; for example,
            // compensated without the back-to-work simulator gives false, false, true, true.
            BorderRadiusPosition position = new BorderRadiusPosition(true);
            var summaryVm = Vm?.CompensationSummaryVm;
            if (summaryVm != null)
            {
                if (summaryVm.IsCompensated && summaryVm.HasBackToWorkSimulatorEnabled)
                {
                    position = new BorderRadiusPosition(false, false, false, false);
                }
                else if (summaryVm.IsCompensated && !summaryVm.HasBackToWorkSimulatorEnabled)
                {
                    position = new BorderRadiusPosition(false, false, true, true);
                }
                else if (!summaryVm.IsCompensated && !summaryVm.HasBackToWorkSimulatorEnabled)
                {
                    position = new BorderRadiusPosition(true, true, true, true);
                }
                else if (!summaryVm.IsCompensated && summaryVm.HasBackToWorkSimulatorEnabled)
                {
                    position = new BorderRadiusPosition(true, true, false, false);
                }
            }
            CompensationInformationsView.PaymentHistoricGestureView.BorderRadiusPosition = position;
        }

        #endregion

        #region Expand/Collapse methods

        private void ExpandCollapseAllocationRequest(uint animDuration = 300, bool? expanded = null)
        {
            // With flag true and expanded null the flag becomes false; with expanded given, that
            // value is used whatever the current state.
            _isAllocationRequestExpanded = expanded ?? !_isAllocationRequestExpanded;
            ExpandCollapse(AllocationRequestExpandableView, AllocationRequestExpandableViewAction,
                _isAllocationRequestExpanded, animDuration);
        }

        private void ExpandCollapseCompensation(uint animDuration = 300, bool? expanded = null)
        {
            _isCompensationExpanded = expanded ?? !_isCompensationExpanded;
            ExpandCollapse(CompensationExpandableView, CompensationExpandableViewAction, _isCompensationExpanded,
                animDuration);
        }

        private void ExpandCollapse(VisualElement layout, CompensationTitle title, bool expand, uint animDuration = 300)
        {
            // The natural height at the page width with unbounded height is measured before
            // HeightRequest is touched, and serves as the target height of the expand animation.
            var containerHeight = layout.Measure(Width, double.PositiveInfinity).Request.Height;
            var layoutDescription = layout.ToString();

            if (expand)
            {
                if (layout.AnimationIsRunning(COLLAPSE_PREFIX_ANIMATION_NAME + layoutDescription))
                {
                    layout.AbortAnimation(COLLAPSE_PREFIX_ANIMATION_NAME + layoutDescription);
                }

                // The layout starts at zero height and becomes visible, so the animation grows it
                // from nothing instead of showing it at full size first.
                layout.HeightRequest = 0;
                layout.IsVisible = true;
                title.Separator.IsVisible = false;
                // Steps every 16 ms for animDuration ms; the callback gets a CubicOut-eased factor
                // from 0 to 1.
                layout.Animator().Animate(
                    EXPAND_PREFIX_ANIMATION_NAME + layoutDescription,
                    (completionRate) =>
                        AnimateEndDateExpandCollapseForFactor(layout, title, containerHeight, 180, completionRate),
                    16,
                    animDuration,
                    Easing.CubicOut,
                    (f, cancelled) =>
                    {
                        // -1 drops the fixed height so the layout sizes itself again and later
                        // content changes are not clipped; this also runs when the animation is
                        // cancelled.
                        layout.HeightRequest = -1;
                        title.Icon.Rotation = 0;
                        title.Separator.IsVisible = false;
                    });
            }
            else
            {
                title.Separator.IsVisible = true;
                if (layout.AnimationIsRunning(EXPAND_PREFIX_ANIMATION_NAME + layoutDescription))
                {
                    layout.AbortAnimation(EXPAND_PREFIX_ANIMATION_NAME + layoutDescription);
                }

                // The factor is 1 - completionRate, so height, opacity and the icon run backwards
                // from the full state to zero.
                layout.Animator().Animate(
                    COLLAPSE_PREFIX_ANIMATION_NAME + layoutDescription,
                    (completionRate) =>
                        AnimateEndDateExpandCollapseForFactor(layout, title, containerHeight, 180,
                            1 - completionRate),
                    16,
                    animDuration,
                    Easing.CubicOut,
                    (f, cancelled) =>
                    {
                        // After hiding, the height is reset to -1 so the next measure returns the
                        // natural height, and the icon rests at 180 degrees for the collapsed
                        // state.
                        layout.IsVisible = false;
                        layout.HeightRequest = -1;
                        title.Icon.Rotation = 180;
                        title.Separator.IsVisible = true;
                    });
            }
        }

        private void AnimateEndDateExpandCollapseForFactor(VisualElement layout, CompensationTitle title,
            double containerHeight, double rotation, double animationFactor)
        {
            // For example, containerHeight 200 and factor 0.25 give height 50, opacity 0.25 and an
            // icon rotation of 180 × 0.75 = 135.
            layout.HeightRequest = containerHeight * animationFactor;
            layout.Opacity = animationFactor;
            title.Icon.Rotation = rotation * (1 - animationFactor);
        }
        #endregion

        #region

        public override void RemoveListenersOnDispose()
        {
            // Detaching here stops the view model from calling back into the page after it is
            // disposed.
            Vm.PropertyChanged -= HandleVmPropertyChanged;
            base.RemoveListenersOnDispose();
        }

        #endregion
    }
}
