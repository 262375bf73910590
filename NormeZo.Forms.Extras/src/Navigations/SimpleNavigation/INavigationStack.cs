/*
 * Enumerable stack of PageMetadata with Count, async push, pop, pop-while-a-predicate-holds,
 * removal and history clearing. It also has peeks with an optional index and a list copy. The
 * pop-while and clear operations return lists of PageMetadata.
 */
using System;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace NormeZo.Forms.Extras.Navigations.SimpleNavigation
{
    public interface INavigationStack : IEnumerable<PageMetadata>
    {
        int Count { get; }

        Task PushAsync(PageMetadata metadata, bool animated = false);

        Task<PageMetadata> PopAsync(bool animated = false);

        Task<IList<PageMetadata>> PopWhileAsync(Func<PageMetadata, bool> predicate, bool animated = false);

        PageMetadata PeekOrDefault();

        PageMetadata PeekOrDefault(int index);

        Task Remove(PageMetadata metadata);

        IList<PageMetadata> ToList();

        Task<IList<PageMetadata>> ClearHistory();
    }
}
