/*
 * Fills a period-attribute cell from its AttributePeriodCellViewModel each time the binding
 * context changes.
 */
using Xamarin.Forms;

namespace prinevio.Sources.Pages.EnrichedActualization.MyJobSearch.AttributeList.Period.Components
{
	public partial class AttributePeriodViewCell : prinevio.Sources.Pages.EnrichedActualization.MyJobSearch.AttributeList.Components.AttributeViewCell
	{
		public AttributePeriodViewCell () : base (true)
		{
			InitializeComponent ();
		}

		protected override void OnBindingContextChanged ()
		{
			base.OnBindingContextChanged ();

			// Values are assigned once here rather than bound, so later view-model changes show
			// only when the binding context is set again; other contexts leave the cell unchanged.
			if (BindingContext is AttributePeriodCellViewModel viewModel) 
			{
				TextLabel.Label.Text = viewModel.Label;
				IconCheckOrPreloaded.Source = (ImageSource) TagIcon (viewModel.Answer);
				AccessibilityName = AccessibilityPrefix (viewModel.Answer) + viewModel.AccessibilityName;
				ClickedCommand = viewModel.SelectCommand;
				ClickedCommandParameter = viewModel.Answer;
				IsLastItem = viewModel.IsLastItem;
			}

		}
	}
}
