/*
 * Fills a preloaded-number attribute cell from its view model whenever the binding context
 * changes. It sets the tag icon and builds the accessibility name from prefix, label and postfix.
 * It wires the select command, with the contested flag as its parameter, and picks the action icon
 * from that same flag.
 */
using prinevio.Sources.Model.EnrichedActualization.AnswerDetail.MyJobSearch.Attribute;
using prinevio.Sources.Pages.EnrichedActualization.MyJobSearch.AttributeList.Components;
using prinevio.Sources.Utils.Accessibility;
using NormeZo.CrossDevice;
using Xamarin.Essentials;
using Xamarin.Forms;

namespace prinevio.Sources.Pages.EnrichedActualization.MyJobSearch.AttributeList.PreloadedNumber.Components
{
    public partial class AttributePreloadedNumberViewCell : AttributeViewCell
    {
        public AttributePreloadedNumberViewCell() : base(true)
        {
            InitializeComponent();
        }

        protected override void OnBindingContextChanged()
        {
            base.OnBindingContextChanged();
            // Any other binding context, null included, leaves the cell's current values
            // untouched.
            if (BindingContext is AttributePreloadedNumberCellViewModel viewModel)
            {
                IconCheckOrPreloaded.Source = TagIcon(viewModel.Answer);
                AccessibilityName = AccessibleStringExtension.Join(new[] { AccessibilityPrefix(viewModel.Answer), viewModel.AccessibleLabel, AccessibilityPostfix(viewModel.Answer) });
                IsLastItem = viewModel.IsLastItem;
                ClickedCommand = viewModel.SelectCommand;
                // The command receives the contested state as it was before the tap.
                ClickedCommandParameter = viewModel.Answer.IsContested;

                // A contested answer shows the uncontest icon; an uncontested answer shows the
                // contest icon.
                ActionIcon.Source = viewModel.Answer.IsContested ? "dac_preloaded_attribute_uncontest" : "dac_preloaded_attribute_contest";
            }
        }
    }
}
