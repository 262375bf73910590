/*
 * Turns a popup into an animated dynamic view by passing the popup's view to the animator manager.
 * The presentation mode picks the animation: a fade at the center or a translate from the bottom,
 * both lasting AnimationLength.
 */
using System;
using NormeZo.UIComponents.Views.DynamicViews;

namespace NormeZo.UIComponents.Views.Popups.Internal
{
    public class InternalDynamicPopupViewFactory : IDynamicPopupViewFactory
    {
        #region Member Variables and Constants

        private const uint DEFAULT_ANIMATION_LENGTH = 200u;

        private readonly IDynamicViewAnimatorManager _dynViewAnimManager;

        #endregion

        #region Constructor

        public InternalDynamicPopupViewFactory(IDynamicViewAnimatorManager dynViewAnimManager)
        {
            _dynViewAnimManager = dynViewAnimManager;
        }

        #endregion

        #region IDynamicPopupViewFactory

        /// <summary>
        /// Starts at 200 and is read on each CreateDynamicPopup call, so a change only affects
        /// popups created afterwards.
        /// </summary>
        public uint AnimationLength { get; set; } = DEFAULT_ANIMATION_LENGTH;

        public IDynamicView CreateDynamicPopup(IPopup popup, PopupPresentationMode presentationMode)
        {
            if (popup.View == null)
                throw new ArgumentException("Popup has a null view.", nameof(popup));

            switch (presentationMode)
            {
                case PopupPresentationMode.Default:
                // Any mode without its own case, including an undefined enum value, falls into the
                // centered fade.
                default:
                    return _dynViewAnimManager.CreateWithFade(popup.View, AbsoluteViewPosition.Center, AnimationLength);

                case PopupPresentationMode.ActionSheet:
                    return _dynViewAnimManager.CreateWithTranslate(popup.View, AbsoluteViewPosition.Bottom, AnimationLength);
            }
        }

        #endregion
    }
}
