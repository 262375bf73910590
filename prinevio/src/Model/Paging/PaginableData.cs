/*
 * Pairs one page of items with its paging links; both are set once in the constructor and
 * read-only outside.
 */
using System.Collections.Generic;

namespace prinevio.Sources.Model.Paging
{
    public class PaginableData<T>
    {
        public PaginableData(IList<T> dataList, PagingLinks links)
        {
            List = dataList;
            Links = links;
        }

        public PagingLinks Links { get; private set; }

        public IList<T> List { get; private set; }
    }
}
