using System;

namespace prinevio.Sources.Services.Pdf
{
    /// <summary>
    /// Opens a PDF in the platform viewer, from a file or from its bytes written to a temporary
    /// file; completionHandler runs once the viewer is closed.
    /// </summary>
    public interface INativePdfHelper
    {
        void OpenPdf(string path, string name, Action completionHandler = null);

        void OpenPdf(byte[] content, string name, Action completionHandler = null);
    }
}
