/*
 * Shows one HelpSection as an expandable view. The section becomes the binding context, and on
 * each context change the title, subtitle and body text are copied into the view and the section's
 * expand handler is attached to Expanded. Any other context blanks the texts and calls
 * UnregisterAllHandlers.
 */
using prinevio.Sources.Pages.Component;
using prinevio.Sources.Utils.Accessibility;
using static prinevio.Sources.Pages.Constants.StylesConstants;
using Xamarin.Forms.Xaml;


namespace prinevio.Sources.Pages.EnrichedActualization.MyActivities.Help.Components
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
	public partial class HelpSectionView : ExpandableContentView
	{
        /// <summary>
        /// Chains to the bool constructor first, so InitializeComponent has created ContentLabel
        /// before setting BindingContext triggers OnBindingContextChanged; a null helpSection
        /// throws in the chained call.
        /// </summary>
        public HelpSectionView(HelpSection helpSection) : this(helpSection.IsInitiallyExpanded)
        {
            BindingContext = helpSection;
        }

        public HelpSectionView(bool isExpanded) : base(isExpanded)
        {
            InitializeComponent();
        }

        protected override void OnBindingContextChanged()
        {
            base.OnBindingContextChanged();

            if (BindingContext is HelpSection helpSection)
            {
                Title                       = helpSection.Title;
                SubTitle                    = helpSection.SubTitle;
                ContentLabel.Text           = helpSection.Content;
                ContentLabel.AccessibilityName = helpSection.Content.FormatAccessible();
                Expanded                    += helpSection.OnExpand;
            }
            else
            {
                Title                       = string.Empty;
                SubTitle                    = string.Empty;
                ContentLabel.Text           = string.Empty;
                ContentLabel.AccessibilityName         = string.Empty;
                UnregisterAllHandlers();
            }
        }
	}
}
