using System.Collections.Generic;

namespace NormeZo.Commons.Services.Repository
{
    /// <summary>
    /// In-memory repository; Current is the value registered under CurrentName, or the default
    /// when that name is not registered. The first value registered becomes current until
    /// CurrentName names another.
    /// </summary>
    public class SimpleStatefulRepositoryService<K, T> : IStatefulRepository<K, T>
    {
        readonly Dictionary<K, T> _values = new Dictionary<K, T>();

        public K CurrentName { get; set; }

        public T Current => CurrentName != null && _values.TryGetValue(CurrentName, out var value) ? value : default(T);

        public void Register(K name, T value)
        {
            _values[name] = value;
            if (CurrentName == null)
            {
                CurrentName = name;
            }
        }

        public bool Unregister(K name) => _values.Remove(name);

        public ICollection<K> Names => _values.Keys;

        public ICollection<T> Values => _values.Values;

        public int Count => _values.Count;
    }
}
