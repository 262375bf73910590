/*
 * Declares an asynchronous pick-and-import operation, plus availability, a temporary path and a
 * cleanup call.
 */
using System.Threading.Tasks;

namespace NormeZo.FilePicker
{
    public interface IFilePickerService
    {
        bool IsAvailable { get; }

        Task<IPickedFile> PickAndImport(FilePickerOptions opts = null);

        string TempPath { get; }

        void CleanUp();
    }
}
