/*
 * Displays one text-with-period attribute row, filled from its bound
 * AttributeTextPeriodCellViewModel. Whenever the binding context changes, the cell copies the
 * title, subtitle, status icon and accessible name from the view model. It hides any label whose
 * text is blank and allows the title two lines only when no subtitle shows. The view model's
 * select command and answer go to the base cell as its click command and parameter.
 */
using prinevio.Sources.Pages.Constants;
using prinevio.Sources.Pages.EnrichedActualization.MyJobSearch.AttributeList.Components;
using prinevio.Sources.Pages.EnrichedActualization.MyJobSearch.AttributeList.TextPeriod.Components;
using prinevio.Sources.Pages.EnrichedActualization.MyJobSearch.Components;
using Xamarin.Forms;

namespace prinevio.Sources.Pages.EnrichedActualization.MyJobSearch.AttributeList.TextPeriod.Components
{
    public partial class AttributeTextPeriodViewCell :  AttributeViewCell
    {
        public AttributeTextPeriodViewCell () : base(forMultipleAnswers: true)
        {
            InitializeComponent ();
        }

        protected override void OnBindingContextChanged() {
            base.OnBindingContextChanged();
            // Any other binding context, including null, leaves the cell's current values
            // untouched.
            if (BindingContext is AttributeTextPeriodCellViewModel vm) {
                UpdateDacAttributeLabel(TitleLabel, vm.Title);
                UpdateLabel(SubTitleLabel, vm.SubTitle);
                // This runs after UpdateLabel because it reads the visibility set there. For
                // example, a blank subtitle is hidden, so the title gets two lines.
                TitleLabel.Label.MaxLines = (SubTitleLabel.IsVisible ? 1 : 2);
                IconCheckOrPreloaded.Source = TagIcon(vm.Answer);
                // The prefix derived from the answer is placed before the view model's own
                // accessibility label.
                AccessibilityName = AccessibilityPrefix(vm.Answer) + vm.AccessibilityLabel;
                ClickedCommand = vm.SelectCommand;
                ClickedCommandParameter = vm.Answer;
                IsLastItem = vm.IsLastItem;
            }
        }

        private void UpdateLabel(Label label, string text) {
            label.Text = text;
            label.IsVisible = !string.IsNullOrWhiteSpace(text);
        }
        /// <summary>
        /// Sets visibility before text, the reverse of UpdateLabel. The text goes to the inner
        /// Label of the DacAttributeLabel.
        /// </summary>
        private void UpdateDacAttributeLabel(DacAttributeLabel label, string text) {
            label.IsVisible = !string.IsNullOrWhiteSpace(text);
            label.Label.Text = text;
        }
    }
}
