/*
 * Holds the display state of one attribute checkbox: a fixed label, id, icon flag and command,
 * plus a selection that can change. Whenever the selection changes, UpdateSelectedState derives
 * the text colour, the screen-reader label and the icon name from it in one pass. Each derived
 * property raises a change notification only when its value actually differs. The owner changes
 * the selection by setting IsSelected after handling SelectChoiceCommand; nothing here runs the
 * command.
 */
using prinevio.Sources.Pages.Constants;
using prinevio.Sources.Pages.EnrichedActualization.Utils;
using prinevio.Sources.Utils.Accessibility;
using System.Windows.Input;
using Xamarin.Forms;

namespace prinevio.Sources.Pages.EnrichedActualization.MyJobSearch.AttributeList.Checkbox.Components
{
    public class AttributeCheckboxViewModel : GalaSoft.MvvmLight.ViewModelBase, IAttributeCheckboxViewModel
    {
        private bool _isSelected;
        private string _accessibleLabel;
        private string _iconSource;
        private Color _textColor;

        public AttributeCheckboxViewModel(string label,
                                          string checkboxId,
                                          bool isIconVisible,
                                          bool isSelected,
                                          ICommand selectChoiceCommand)
        {
            CheckboxId = checkboxId;
            SelectChoiceCommand = selectChoiceCommand;
            Label = label;
            IsIconVisible = isIconVisible;

            // The backing field is set directly and the update is called explicitly because the
            // IsSelected setter returns early when the value is unchanged. Going through the
            // setter would leave the colour, label and icon unset whenever isSelected is false.
            _isSelected = isSelected;
            UpdateSelectedState(IsSelected);
        }

        public string CheckboxId { get; }

        public ICommand SelectChoiceCommand { get; }

        public string Label { get; }

        public bool IsIconVisible { get; }

        public bool IsSelected
        {
            get => _isSelected;
            set
            {
                // Equal values are ignored, so assigning the same selection again neither
                // recomputes the derived state nor notifies bindings.
                if (_isSelected != value)
                {
                    _isSelected = value;
                    UpdateSelectedState(_isSelected);
                    RaisePropertyChanged();
                }
            }
        }

        public string AccessibleLabel
        {
            get => _accessibleLabel;
            private set
            {
                if (_accessibleLabel != value)
                {
                    _accessibleLabel = value;
                    RaisePropertyChanged();
                }
            }
        }

        public string IconSource
        {
            get => _iconSource;
            private set
            {
                if (_iconSource != value)
                {
                    _iconSource = value;
                    RaisePropertyChanged();
                }
            }
        }

        public Color TextColor
        {
            get => _textColor;
            private set
            {
                if (_textColor != value)
                {
                    _textColor = value;
                    RaisePropertyChanged();
                }
            }
        }

        /// <summary>
        /// With the icon shown, the spoken label starts with the preloaded prefix, which marks the
        /// choice as contested when it is not selected. Without the icon, a selected or deselected
        /// suffix is appended to the label instead.
        /// </summary>
        string UpdateAccessibleLabel(string label, bool isIconVisible, bool isSelected)
        {
            if (isIconVisible)
            {
                return AccessibleStringExtension.Join(PreloadedHelper.ComputeAccessibilityPrefix(isPreloaded: true,
                                                                                               isContested: !isSelected), label);
            }

            return AccessibleStringExtension.Join(label, isSelected ? ", sélectionné" : ", désélectionné");
        }

        string UpdateIconSource(bool isSelected)
        {
            // Without the icon, the source is an empty string rather than null.
            if (IsIconVisible)
            {
                return isSelected ? "dac_preloaded_tag" : "dac_my_job_search_preloaded_contested_on_attribute";
            }
            return string.Empty;
        }

        void UpdateSelectedState(bool isSelected)
        {
            TextColor = UpdateTextColor(isSelected);
            AccessibleLabel = UpdateAccessibleLabel(Label, IsIconVisible, isSelected);
            IconSource = UpdateIconSource(isSelected);
        }
        Color UpdateTextColor(bool isSelected)
        {
            return isSelected ? UIConstants.PRIMARY_GREEN_COLOR : UIConstants.PRIMARY_DARK_GREY_TEXT_COLOR;
        }
    }
}
