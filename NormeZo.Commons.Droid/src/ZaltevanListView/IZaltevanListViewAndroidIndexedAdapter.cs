/*
 * Lets a list adapter expose side-index titles and map a chosen entry to an adapter row position.
 */
using System.Collections.Generic;

namespace NormeZo.Commons.Droid.Components.ZaltevanListView
{
    public interface IZaltevanListViewAndroidIndexedAdapter
    {
        List<string> SideIndexSections();

        int RowPositionForSideIndexItem(string indexItemTitle, int indexItemPosition);
    }
}
