/*
 * Exposes the platform's registered file-picker service through a static Current accessor.
 */
using NormeZo.Commons.Services.Impl;

namespace prinevio.Sources.Services.Media {
    public class CrossFilePicker : PlatformServiceProxy<IFilePickerService> {
        public static new IFilePickerService Current => PlatformServiceProxy<IFilePickerService>.Current;
    }
}
