using System.Collections.Generic;

namespace NormeZo.Commons.Components.ListView
{
    /// <summary>
    /// Rows of a native ZaltevanListView, by section key; the edit calls return false when the
    /// source refuses them.
    /// </summary>
    public interface INativeDataSource
    {
        List<string> Sections();

        List<object> ItemsInSection(int index);

        bool InsertItem(object item, int section, int row, string sectionKey);

        bool UpdateItem(object item, int section, int row);

        bool DeleteItem(int section, int row);
    }
}
