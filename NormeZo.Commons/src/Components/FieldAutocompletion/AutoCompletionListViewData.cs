using System.Collections.Generic;
using System.Linq;
using NormeZo.Commons.Components.ZaltevanNativeListView;

namespace NormeZo.Commons.Components.FieldAutocompletion
{
    /// <summary>
    /// The suggestions shown under an autocompletion field, in one section without title.
    /// </summary>
    public class AutoCompletionListViewData : ZaltevanNativeListViewBaseData
    {
        IList<IZaltevanNativeListViewDataItem> _items = new List<IZaltevanNativeListViewDataItem>();

        /// <summary>
        /// Replaces the suggestions and reloads the list.
        /// </summary>
        public void Update(IList<ISuggestion> suggestions)
        {
            _items = suggestions.OfType<IZaltevanNativeListViewDataItem>().ToList();
            NotifyAllDataHasChanged();
        }

        public override IList<IZaltevanNativeListViewDataItem> ItemsInSection(int sectionIndex) => _items;
    }
}
