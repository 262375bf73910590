/*
 * Carries per-call picking settings: accepted MIME types and iOS popover placement.
 */
using System.Collections.Generic;

namespace NormeZo.FilePicker
{
    public class FilePickerOptions
    {
        /// <summary>
        /// Returns a fresh instance on each read, so edits never persist.
        /// </summary>
        public static FilePickerOptions Defaults => new FilePickerOptions();

        public IEnumerable<string> MimeTypes { get; set; }

        public int IosAnchorViewTag { get; set; }

        public PopupAnchorRect IosAnchorRect { get; set; }

        public IosPopoverArrowDirection IosArrowDirection { get; set; } = IosPopoverArrowDirection.Any;
    }
}
