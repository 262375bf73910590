/*
 * Reports that no file picker exists on this platform: IsAvailable is false and Pick throws
 * NotImplementedException.
 */
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using prinevio.Sources.Domains.Storage;

namespace prinevio.Sources.Services.Media {
    public class UnavailableFilePickerService : IFilePickerService {
        public bool IsAvailable => false;

        public Task<IFileEx> Pick(IEnumerable<string> mimeTypes = null) {
            throw new NotImplementedException();
        }
    }
}
