using System.Collections.Generic;

namespace NormeZo.Commons.Utils
{
    /// <summary>
    /// Items sharing a Key (see NormeZo.Utils.Linq.Grouping).
    /// </summary>
    public class Grouping<K, T> : NormeZo.Utils.Linq.Grouping<K, T>
    {
        public Grouping(K key, IEnumerable<T> items) : base(key, items)
        {
        }
    }
}
