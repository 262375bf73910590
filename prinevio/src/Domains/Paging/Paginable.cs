/*
 * Holds one page of results: the item list plus Next and Previous link strings. Each value is set
 * once by a constructor and can't be changed from outside.
 */
namespace prinevio.Sources.Domains.Paging
{
    using System.Collections.Generic;

    public class PagingLinks
    {
        public PagingLinks(string next, string previous)
        {
            Next = next;
            Previous = previous;
        }

        public string Next { get; private set; }

        public string Previous { get; private set; }
    }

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
