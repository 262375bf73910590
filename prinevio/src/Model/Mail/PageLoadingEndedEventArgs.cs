using System;

namespace prinevio.Sources.Model.Mail
{
    /// <summary>
    /// End of the load of a next page; the new items start at NextPageStartIndex.
    /// </summary>
    public class PageLoadingEndedEventArgs : EventArgs
    {
        public PageLoadingEndedEventArgs(bool successfullyLoaded, int nextPageStartIndex)
        {
            SuccessfullyLoaded = successfullyLoaded;
            NextPageStartIndex = nextPageStartIndex;
        }

        public bool SuccessfullyLoaded { get; }

        public int NextPageStartIndex { get; }
    }
}
