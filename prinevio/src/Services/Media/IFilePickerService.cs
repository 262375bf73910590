/*
 * Picks a file and returns it as an IFileEx, optionally filtered by MIME types; IsAvailable tells
 * whether picking can be offered.
 */
using System.Threading.Tasks;
using System.Collections.Generic;

using prinevio.Sources.Domains.Storage;

namespace prinevio.Sources.Services.Media
{
    public interface IFilePickerService
    {
        bool IsAvailable { get; }
                         
        Task<IFileEx> Pick(IEnumerable<string> mimeTypes = null);
    }
}
