namespace NormeZo.Commons.Components.ZaltevanListView.Impl
{
    /// <summary>
    /// Section holding only its title.
    /// </summary>
    public class ZaltevanListViewDataSection : IZaltevanListViewDataSection
    {
        public ZaltevanListViewDataSection(string sectionTitle)
        {
            Title = sectionTitle;
        }

        public string Title { get; }
    }
}
