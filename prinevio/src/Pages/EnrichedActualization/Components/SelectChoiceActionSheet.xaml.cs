/*
 * Shows an action sheet with one button per choice and reports the user's pick through the
 * callback given to Initialize. Each button carries its index as the command parameter and shares
 * one lazily created command that passes the index to the callback. The close button reports
 * NO_SELECTION instead. Dispose removes the buttons and drops the callback, after which neither a
 * selection nor Unselect reaches a callback.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using NormeZo.UIComponents.Views.Popups;
using NormeZo.Utils.Commands;
using System.Windows.Input;
using prinevio.Sources.Pages.Constants;
using NormeZo.UIComponents.Utils.Accessibility;
using Xamarin.Forms;

namespace prinevio.Sources.Pages.EnrichedActualization.Components
{
    public partial class SelectChoiceActionSheet : AbstractActionSheetPopup, IDisposable
    {
        /// <summary>
        /// Passed to the callback when the sheet is closed without a choice; it cannot clash with a
        /// button index, since those start at 0.
        /// </summary>
        public const int NO_SELECTION = -1;

        private const string COMMAND_DOMAIN = "domainSelectChoiceActionSheetVM";

        private ICommand _buttonClickedCommand;

        private Func<int, Task> _onSelectionCallback;

        private bool _disposed;

        public SelectChoiceActionSheet()
        {
            InitializeComponent();
            CloseButtonCommand = new ExclusiveCommand(
                async () => await Unselect(),
                COMMAND_DOMAIN);
        }

        private ICommand ButtonClickedCommand
        {
            get
            {
                return _buttonClickedCommand ?? (_buttonClickedCommand = new ExclusiveCommand<int>(index =>
                    _onSelectionCallback?.Invoke(index), "default"));
            }
        }

        protected override void OnParentSet()
        {
            base.OnParentSet();
            // Moves accessibility focus to the title once the sheet has a parent, queued on the
            // main thread.
            Device.BeginInvokeOnMainThread(()=> { AccessibilityUtils.FocusOnElement(TitleLabel); }) ;
        }

        public override void Dismissed()
        {
        }

        /// <summary>
        /// Call this before the sheet is shown. Buttons are appended, so a second call adds another
        /// set whose indices start again at 0. For choices [A, B], the buttons carry 0 and 1.
        /// </summary>
        public void Initialize(List<string> choices, Func<int, Task> onSelectionCallback)
        {
            _onSelectionCallback = onSelectionCallback;

            for (int i = 0; i < choices.Count; i++)
            {
                Pages.Component.ButtonWithLeftIcon button = CreateChoiceButton(i, choices.ElementAt(i));
                ChoicesContainer.InternalChildren.Add(button);
            }
        }

        /// <summary>
        /// Returns null rather than a Task when no callback is set, for example after Dispose.
        /// </summary>
        public Task Unselect()
        {
            return _onSelectionCallback?.Invoke(SelectChoiceActionSheet.NO_SELECTION);
        }

        #region IDisposable

        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        protected virtual void Dispose(bool disposing)
        {
            if (!_disposed)
            {
                if (disposing)
                {
                    ChoicesContainer.InternalChildren.Clear();
                    _onSelectionCallback = null;
                }

                _disposed = true;
            }
        }

        #endregion

        private Pages.Component.ButtonWithLeftIcon CreateChoiceButton(int index, string text)
        {
            return new Pages.Component.ButtonWithLeftIcon
            {
                Style = StylesConstants.ACTION_SHEET_CHOICE_BUTTON,
                ClickedCommand = ButtonClickedCommand,
                ClickedCommandParameter = index,
                Text = text
            };
        }
    }
}
