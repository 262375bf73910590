/*
 * Temporary storage grouped into Default, Pdf and Image categories. Init's cleanAll defaults to
 * true, and Clean works per category or on all.
 */
namespace prinevio.Sources.Services.Storage
{
    public enum TempStorageCategory
    {
        Default,
        Pdf,
        Image
    }

    public interface ITempStorageService
    {
        void Init(bool cleanAll = true);

        bool IsInitialized { get; }

        string GetFullPathForName(string name, TempStorageCategory category);

        void Clean(TempStorageCategory category);

        void Clean();
    }
}
