/*
 * Adds a settable current key and a read-only current item to a repository.
 */
namespace NormeZo.Commons.Services
{
    public interface IStatefulRepository<K, T>:IRepository<K,T>
    {
        K CurrentName { get; set; }
        T Current { get; }
    }
}
