/*
 * A section of list data, known to the list only by its Title.
 */
namespace NormeZo.Commons.Components.ZaltevanListView
{
    public interface IZaltevanListViewDataSection
    {
        string Title { get; }
    }
}
