namespace prinevio.Sources.Model.Paging
{
    /// <summary>
    /// Links to the adjacent pages of a paged list; an empty Next means the last page.
    /// </summary>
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
}
