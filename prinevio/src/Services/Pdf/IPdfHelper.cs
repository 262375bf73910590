/*
 * Opens a PDF either from a path or from raw bytes, each with an optional completion callback.
 */
using System;

namespace prinevio.Sources.Services.Pdf
{
    public interface IPdfHelper
    {
        void OpenPdf(string path, string name, Action completionHandler = null);
        void OpenPdf(byte[] content, string name, Action completionHandler = null);
    }
}
