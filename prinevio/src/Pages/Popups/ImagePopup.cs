/*
 * Builds an image popup from a PopupConfiguration and reports the user's choice through the
 * inherited TaskCompletionSource. The constructor checks the configuration, copies its display
 * settings, then adds a separator and a button for each label. Each button completes the task with
 * its zero-based index cast to PopupResult, while the optional close button and dismissal complete
 * it with PopupResult.Cancelled. Every path uses TrySetResult, so only the first outcome is kept.
 * All commands share one domain string.
 */
using System;
using NormeZo.UIComponents.Views.Popups;
using NormeZo.Utils.Commands;
using Xamarin.Forms;
using NormeZo.UIComponents.Controls.Buttons;
using prinevio.Sources.Pages.Popups.Configuration;
using NormeZo.Utils.Collections;
using prinevio.Sources.Utils.Accessibility;

namespace prinevio.Sources.Pages.Popups
{
    public class ImagePopup : AbstractImagePopup
    {
        //----------------------------------------
        // PRIVATE ATTRIBUTES
        //----------------------------------------

        private const string POPUP_COMMANDS_DOMAIN = "PopupCommandsDomain";

        //----------------------------------------
        // CONSTRUCTORS
        //----------------------------------------

        public ImagePopup(PopupConfiguration configuration)
        {
            // The null check must come before ButtonLabels is read on the next check.
            if(configuration == null)
                throw new ArgumentException("A popup must have a configuration.", nameof(configuration));

            if (configuration.ButtonLabels.IsNullOrEmpty())
                throw new ArgumentException("A popup must have at least one button.", nameof(configuration.ButtonLabels));

            // Set basic stuff
            ImageSource = configuration.ImageSource;
            Title = configuration.Title;
            Message = configuration.Message;
            AccessibleMessage = Message.FormatAccessible();
            MessageHorizontalAlignment = configuration.MessageHorizontalAlignment;
            HasCancelButton = configuration.HasCancelButton;
            CanBeDismissedWithAndroidBackButton = configuration.CanBeDismissedWithAndroidBackButton;
            Style = configuration.ImagePopupStyle;

            // Add buttons
            var index = 0;
            // Each label adds a separator and then its button, so two labels give separator,
            // button 0, separator, button 1.
            foreach (var buttonLabel in configuration.ButtonLabels)
            {
                Controls.Add(new BoxView { Style = configuration.SeparatorStyle });
                Controls.Add(CreateButton(configuration, index, buttonLabel));
                index++;
            }

        }

        //----------------------------------------
        // PUBLIC PROPERTIES
        //----------------------------------------

        public bool HasCancelButton
        {
            get
            {
                // The cancel button exists exactly when a close command is set, so this flag is
                // read from the command.
                return CloseButtonCommand != null;
            }

            set
            {
                if (value)
                {
                    // The setter builds a new command each time true is assigned.
                    CloseButtonCommand = new ExclusiveCommand(() =>
                    {
                        TaskCompletionSource.TrySetResult(PopupResult.Cancelled);
                    },POPUP_COMMANDS_DOMAIN);
                }
                else
                {
                    CloseButtonCommand = null;
                }
            }
        }

        //----------------------------------------
        // OVERRIDE METHODS
        //----------------------------------------

        public override void Dismissed()
        {
            // Closing the popup without a choice counts as Cancelled, unless a button already set
            // the result.
            TaskCompletionSource.TrySetResult(PopupResult.Cancelled);
        }

        private BasicButton CreateButton(PopupConfiguration configuration, int index, string text)
        {
            var button = new BasicButton();
            button.Style = GetButtonStyle(configuration, index);

            button.Text = text;
            button.Command = new ExclusiveCommand(() =>
            {
                // The index is captured per call, so the third label completes with
                // (PopupResult)2.
                TaskCompletionSource.TrySetResult((PopupResult) index);
            }, POPUP_COMMANDS_DOMAIN);

            return button;
        }
        
        private Style GetButtonStyle(PopupConfiguration configuration, int index)
        {
            if (configuration.MainButtonIndex.HasValue)
            {
                var mainButtonIndex = configuration.MainButtonIndex.Value;

                if (mainButtonIndex == index)
                {
                    // Only the main button gets MainButtonStyle, falling back to ButtonStyle when
                    // that style is null.
                    return configuration.MainButtonStyle ?? configuration.ButtonStyle;
                }
            }

            return configuration.ButtonStyle;
        }
    }
}
