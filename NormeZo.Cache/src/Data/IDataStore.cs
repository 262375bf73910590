using System.Threading.Tasks;

namespace NormeZo.Cache.Data
{
    /// <summary>
    /// Keeps one piece of data somewhere lasting; loading data never saved gives default(T).
    /// </summary>
    public interface IDataStore<T>
    {
        Task<T> LoadAsync();

        Task SaveAsync(T data);

        Task DeleteAsync();
    }
}
