/*
 * Holds a section's title, set once at construction and read-only from outside.
 */
namespace NormeZo.Commons.Components.ZaltevanNativeListView.Impl
{
	public class ZaltevanNativeListViewDataSection : IZaltevanNativeListViewDataSection
	{
		public string Title { get; private set; }

		public ZaltevanNativeListViewDataSection(string sectionTitle)
		{
			Title = sectionTitle;
		}
	}
}
