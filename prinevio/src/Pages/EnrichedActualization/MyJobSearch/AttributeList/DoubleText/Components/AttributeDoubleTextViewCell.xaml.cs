/*
 * A Xamarin.Forms cell that fills its labels, icon, accessibility name and click command from an
 * AttributeDoubleTextCellViewModel whenever the binding context changes. Any other binding context
 * gets only the base handling.
 */
using System;
using prinevio.Sources.Pages.EnrichedActualization.MyJobSearch.AttributeList.Components;
using prinevio.Sources.Pages.EnrichedActualization.MyJobSearch.Components;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace prinevio.Sources.Pages.EnrichedActualization.MyJobSearch.AttributeList.DoubleText.Components
{
    public partial class AttributeDoubleTextViewCell : AttributeViewCell
    {
        public AttributeDoubleTextViewCell() : base(true)
        {
            InitializeComponent();
        }

        protected override void OnBindingContextChanged()
        {
            base.OnBindingContextChanged();

            if (BindingContext is AttributeDoubleTextCellViewModel viewModel)
            {
                UpdateLabel(TitleLabel, viewModel.Title);
                UpdateLabel(SubTitleLabel, viewModel.SubTitle);
                // Relies on UpdateLabel having just set the subtitle's visibility. A hidden
                // subtitle lets the title wrap to two lines.
                TitleLabel.Label.MaxLines = SubTitleLabel.IsVisible ? 1 : 2;

                IconCheckOrPreloaded.Source = TagIcon(viewModel.Answer);
                AccessibilityName = AccessibilityPrefix(viewModel.Answer) + viewModel.AccessibilityLabel;
                ClickedCommand = viewModel.SelectCommand;
                // The answer itself is the command parameter, so the select command receives the
                // tapped attribute.
                ClickedCommandParameter = viewModel.Answer;
                IsLastItem = viewModel.IsLastItem;
            }
        }

        /// <summary>
        /// Hides the label when its text is null, empty or whitespace, which frees its space for
        /// the other label.
        /// </summary>
        private void UpdateLabel(DacAttributeLabel label, string text)
        {
            label.Label.Text = text;
            label.IsVisible = !String.IsNullOrWhiteSpace(text);
        }
    } 
}
