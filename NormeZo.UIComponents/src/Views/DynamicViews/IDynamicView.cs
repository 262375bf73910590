/*
 * Contract for a view placed over the page and driven by IDynamicViewManager. It exposes the
 * wrapped VisualElement, its anchor position, modal flag and lifecycle state, together with Show
 * and Dismiss and a separate animator for each. It also offers layout updates, margin, vertical
 * offset and accessibility focus.
 */
using System;
using System.Threading.Tasks;
using NormeZo.CrossDevice;
using NormeZo.CrossDevice.Abstraction;
using NormeZo.UIComponents.Animations;
using Xamarin.Forms;

namespace NormeZo.UIComponents.Views.DynamicViews
{
    public interface IDynamicView
    {
        event EventHandler MeasureInvalidated;

        VisualElement View { get; }

        bool IsModal { get; }

        AbsoluteViewPosition Position { get; }

        DynamicViewState State { get; }

        /// <summary>
        /// Every parameter is optional. The touch-outside flag and the two action callbacks match
        /// the DetectOnlyTouchDownOutside, EndDismissAction and ClickOutsideViewAction getters
        /// declared below.
        /// </summary>
        Task Show(bool modal = false, bool detectOnlyTouchDownOutside = false, Action endDismissAction = null, Action clickOutsideViewAction = null, Action displayedAction = null);

        Task Dismiss();

        IAnimator ShowAnimator();

        IAnimator DismissAnimator();

        void UpdateLayout();

        void UpdateLayout(double width, double height);

        Thickness GetMargin();

        bool DetectOnlyTouchDownOutside { get; }

        Action EndDismissAction { get; }

        Action ClickOutsideViewAction { get; }

        VisualElement AccessibleFocusView { get; set; }

        /// <summary>
        /// Vertical offset from the anchored position; changes are reported through
        /// OnOffsetYPropertyChanged.
        /// </summary>
        double OffsetY { get; set; }
        EventHandler OnOffsetYPropertyChanged { get; set; }

        bool Animated { get; set; }

        bool DisableIOSAutomaticKeyboardShift { get; set; }
    }
}
