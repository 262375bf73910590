/*
 * Marks reference data that can report whether it has finished loading.
 */
namespace SeldeTo.Core.ReferentialsLoaders
{
    public interface IReferential
    {
        bool IsLoaded();
    }
}
