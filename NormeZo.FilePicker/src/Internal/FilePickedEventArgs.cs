/*
 * Event payload carrying one picked file, which is set only at construction.
 */
using System;

namespace NormeZo.FilePicker.Internal
{
    public class FilePickedEventArgs : EventArgs
    {
        public IPickedFile PickedFile { get; private set; }

        public FilePickedEventArgs(IPickedFile file)
        {
            PickedFile = file;
        }
    }
}
