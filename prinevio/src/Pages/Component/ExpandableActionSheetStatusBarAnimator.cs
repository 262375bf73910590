/*
 * Ties the device status bar color to an expandable action sheet. At construction it subscribes to
 * the sheet's Opening and Closed events. When the sheet starts opening, it paints the status bar
 * with the opened color, and once the sheet has closed it restores the normal color. Colors pass
 * through ToUintRGB before reaching the cross-device status bar service. Dispose unsubscribes and
 * drops the sheet reference, so a replaced animator stops reacting.
 */
using System;
using SeldeTo.Core.Component.ExpandableActionSheet;
using NormeZo.CrossDevice;
using NormeZo.Extensions.Forms.Colors;
using Xamarin.Forms;

namespace prinevio.Sources.Pages.Component
{
    public class ExpandableActionSheetStatusBarAnimator : IDisposable
    {
        public ExpandableActionSheetStatusBarAnimator(ExpandableActionSheet actionSheet, Color normalColor, Color openedColor)
        {
            ActionSheet = actionSheet;
            // A null sheet is accepted, in which case nothing is subscribed and Dispose does
            // nothing.
            if (ActionSheet != null)
            {
                ActionSheet.Opening += HandleOnActionSheetOpening;
                ActionSheet.Closed += HandleOnActionSheetClosed;
            }
            OpenedColor = openedColor;
            NormalColor = normalColor;
        }

        ExpandableActionSheet ActionSheet { get; set; }

        Color OpenedColor { get; set; }

        Color NormalColor { get; set; }

        public void Dispose()
        {
            if (ActionSheet != null)
            {
                ActionSheet.Opening -= HandleOnActionSheetOpening;
                ActionSheet.Closed -= HandleOnActionSheetClosed;
                ActionSheet = null;
            }
        }

        void UpdateStatusBarColor(bool isActionViewOpening)
        {
            if (isActionViewOpening)
            {
                CrossDeviceService.StatusBar.SetStatusBarBackgroundColor(OpenedColor.ToUintRGB());
            }
            else
            {
                CrossDeviceService.StatusBar.SetStatusBarBackgroundColor(NormalColor.ToUintRGB());
            }
        }

        void HandleOnActionSheetOpening()
        {
            UpdateStatusBarColor(true);
        }

        void HandleOnActionSheetClosed()
        {
            UpdateStatusBarColor(false);
        }
    }
}
