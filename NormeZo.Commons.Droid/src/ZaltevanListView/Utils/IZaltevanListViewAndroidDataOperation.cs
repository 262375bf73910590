/*
 * Extends the list-data operation contract with a call that also returns the ids assigned to newly
 * inserted cells.
 */
using System.Collections.Generic;

using NormeZo.Commons.Components.ZaltevanListView.Utils;

namespace NormeZo.Commons.Droid.Components.ZaltevanListView.Utils
{
    public interface IZaltevanListViewAndroidDataOperation : IZaltevanListViewDataOperation
    {
        bool DoOperationWithResultItemId(ZaltevanListViewCellItemOperation operation, out IList<long> newItemIds);
    }
}
