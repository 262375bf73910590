using System.Collections.Generic;

namespace NormeZo.Commons.Services
{
    /// <summary>
    /// Values kept by name (key).
    /// </summary>
    public interface IRepository<K, T>
    {
        /// <summary>
        /// A name registered again gets the new value.
        /// </summary>
        void Register(K name, T value);

        /// <summary>
        /// False when the name was not registered.
        /// </summary>
        bool Unregister(K name);

        ICollection<K> Names { get; }

        ICollection<T> Values { get; }

        int Count { get; }
    }
}
