using Xamarin.Forms;

namespace prinevio.Sources.Pages.Component
{
    /// <summary>
    /// One section of the progress bar; its type tells whether it is the first, the last or an
    /// inner section of the bar.
    /// </summary>
    public class PeProgressBarSection : StackLayout
    {
        public static readonly BindableProperty SectionTypeProperty = BindableProperty.Create(
            nameof(SectionType),
            typeof(PeProgressBarSectionType),
            typeof(PeProgressBarSection),
            PeProgressBarSectionType.DEFAULT_SECTION);

        public PeProgressBarSectionType SectionType
        {
            get => (PeProgressBarSectionType)GetValue(SectionTypeProperty);
            set => SetValue(SectionTypeProperty, value);
        }
    }
}
