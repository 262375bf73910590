/*
 * A section of native list data, exposed only through its Title.
 */
namespace NormeZo.Commons.Components.ZaltevanNativeListView
{
    public interface IZaltevanNativeListViewDataSection
    {
        string Title { get; }
    }
}
