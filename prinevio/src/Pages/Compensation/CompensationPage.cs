/*
 * Shows a page with two collapsible sections, allocation request and compensation, and animates
 * each one open or shut. Tapping a section's title toggles that section through an exclusive relay
 * command. The view model's MenuItemStatus decides which section starts expanded, and this is
 * re-applied whenever that property changes. Each toggle sets or flips its own expanded flag, then
 * a shared routine measures the section's natural height and animates height, opacity and the
 * title icon's rotation between zero and that height.
 */
using System;
using System.ComponentModel;
using SeldeTo.Core.Commands;
using SeldeTo.Core.Component.Navigation.Page;
using prinevio.Sources.Pages.Compensation.Components;
using prinevio.Sources.Pages.Home.MenuItems.Compensation;
using Xamarin.Forms;

namespace prinevio.Sources.Pages.Compensation
{
    public partial class CompensationPage : PeContentPage
    {
        /// <summary>
        /// Animation handles are these prefixes plus layout.ToString(), so expand and collapse on
        /// the same layout get distinct names and each can abort the other.
        /// </summary>
        const string EXPAND_PREFIX_ANIMATION_NAME = "Expand";
        const string COLLAPSE_PREFIX_ANIMATION_NAME = "Collapse";

        /// <summary>
        /// Duration in milliseconds for a tap-driven toggle; status-driven refreshes pass 1 so the
        /// change is close to instant.
        /// </summary>
        const uint EXPAND_COLLAPSE_ANIMATION_DURATION = 300;

        public CompensationPage() : base(App.Locator.Compensation)
        {
            InitializeComponent();

            NavigationPage.SetHasNavigationBar(this, false);

            Vm.PropertyChanged += HandleVmPropertyChanged;

            RefreshItemType();

            AllocationRequestExpandableViewAction.Command = new ExclusiveRelayCommand(() =>
            {
                ExpandCollapseAllocationRequest(EXPAND_COLLAPSE_ANIMATION_DURATION);
            });

            CompensationExpandableViewAction.Command = new ExclusiveRelayCommand(() =>
            {
                ExpandCollapseCompensation(EXPAND_COLLAPSE_ANIMATION_DURATION);
            });
        }

        void HandleVmPropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            // Only MenuItemStatus affects which section is open; other property changes are
            // ignored.
            if (e.PropertyName.Equals("MenuItemStatus"))
            {
                RefreshItemType();
            }
        }

        void RefreshItemType()
        {
            // The layout changes are posted to the main thread because this runs from whatever
            // thread raises PropertyChanged.
            Device.BeginInvokeOnMainThread(() =>
            {
                if (Vm != null)
                {
                    var status = Vm.MenuItemStatus.Type;
                    switch (status)
                    {
                        // AFFILIATED opens the allocation request section and closes compensation;
                        // every other status does the reverse.
                        case (CompensationMenuItemStatusTypeEnum.AFFILIATED):
                            ExpandCollapseAllocationRequest(animDuration: 1, expanded: true);
                            ExpandCollapseCompensation(animDuration: 1, expanded: false);
                            break;
                        default:
                            ExpandCollapseCompensation(animDuration: 1, expanded: true);
                            ExpandCollapseAllocationRequest(animDuration: 1, expanded: false);
                            break;
                    }
                }
            });
        }

        bool _isAllocationRequestExpanded = true;
        void ExpandCollapseAllocationRequest(uint animDuration = EXPAND_COLLAPSE_ANIMATION_DURATION, bool? expanded = null)
        {
            // An explicit value wins, and null toggles: a flag of true with expanded null becomes
            // false, which collapses the section.
            _isAllocationRequestExpanded = expanded != null ? (bool)expanded : !_isAllocationRequestExpanded;
            ExpandCollapse(AllocationRequestExpandableView, AllocationRequestExpandableViewAction,
                _isAllocationRequestExpanded, animDuration);
        }

        bool _isCompensationExpanded = true;
        void ExpandCollapseCompensation(uint animDuration = EXPAND_COLLAPSE_ANIMATION_DURATION, bool? expanded = null)
        {
            _isCompensationExpanded = expanded !=null ? (bool)expanded : !_isCompensationExpanded;
            ExpandCollapse(CompensationExpandableView, CompensationExpandableViewAction,
                _isCompensationExpanded, animDuration);
        }

        void ExpandCollapse(StackLayout layout, CompensationTitle title, bool expand, uint animDuration = EXPAND_COLLAPSE_ANIMATION_DURATION)
        {
            // Measuring with unlimited height gives the content's full natural height. This is the
            // target when expanding and the start when collapsing, and it is taken before
            // HeightRequest is set to zero below.
            var sr = layout.Measure(Width, double.PositiveInfinity);
            var containerHeight = sr.Request.Height;

            if (expand)
            {
                // Stops a running collapse so its ticks don't fight this expand.
                layout.AbortAnimation(COLLAPSE_PREFIX_ANIMATION_NAME + layout.ToString());
                layout.HeightRequest = 0;
                layout.IsVisible = true;
                title.Separator.IsVisible = false;
                // Ticks every 16 ms while the factor rises from 0 to 1.
                layout.Animate(EXPAND_PREFIX_ANIMATION_NAME + layout.ToString(), (completionRate) =>
                    {
                        AnimateEndDateExpandCollapseForFactor(layout, title, containerHeight, 180, completionRate);
                    }, 16, animDuration, Easing.CubicOut,
                        (f, cancelled) => {
                            // Setting HeightRequest to -1 restores automatic sizing, so later
                            // content changes resize the section. This runs whether or not the
                            // animation was cancelled.
                            layout.HeightRequest = -1;
                            title.Icon.Rotation = 0;
                            title.Separator.IsVisible = false;
                        });
            }
            else
            {
                title.Separator.IsVisible = true;
                layout.AbortAnimation(EXPAND_PREFIX_ANIMATION_NAME + layout.ToString());
                layout.Animate(COLLAPSE_PREFIX_ANIMATION_NAME + layout.ToString(),
                    (completionRate) => {
                        // Passing 1 - completionRate runs the factor from 1 down to 0, shrinking
                        // the section back to zero height.
                        AnimateEndDateExpandCollapseForFactor(layout, title, containerHeight, 180, 1 - completionRate);
                    }, 16, animDuration, Easing.CubicOut,
                        (f, cancelled) => {
                            // The section is hidden once it has shrunk, and its height is reset to
                            // -1 so the next Measure sees its natural height again.
                            layout.IsVisible = false;
                            layout.HeightRequest = -1;
                            title.Icon.Rotation = 180;
                            title.Separator.IsVisible = true;
                        });
            }
        }

        void AnimateEndDateExpandCollapseForFactor(StackLayout layout, CompensationTitle title, double containerHeight, double rotation, double animationFactor)
        {
            // With a measured height of 200 and a factor of 0.5, the height becomes 100, the
            // opacity 0.5 and the icon rotation 90; an expanded section ends at rotation 0 and a
            // collapsed one at 180.
            layout.HeightRequest = containerHeight * animationFactor;
            layout.Opacity = animationFactor;

            title.Icon.Rotation = rotation * (1 - animationFactor);
        }

        public override void RemoveListenersOnDispose()
        {
            // Unsubscribes before the base cleanup so the view model no longer calls back into
            // this page.
            Vm.PropertyChanged -= HandleVmPropertyChanged;
            base.RemoveListenersOnDispose();
        }

        public CompensationViewModel Vm => Vm<CompensationViewModel>();

        public StackLayout AllocationRequestExpandableView => AllocationRequestView.ExpandableView;
        public CompensationTitle AllocationRequestExpandableViewAction => AllocationRequestView.ExpandableViewAction;

        public StackLayout CompensationExpandableView => CompensationInformationsView.ExpandableView;
        public CompensationTitle CompensationExpandableViewAction => CompensationInformationsView.ExpandableViewAction;
    }
}
