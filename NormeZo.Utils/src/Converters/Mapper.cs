using System.Collections;
using System.Collections.Generic;

namespace NormeZo.Utils.Converters 
{
    /*
     * 
     * This class represents a one-way conversion from one type to another. 
     * The mapper can be constructed using an IDictionary<T, U> or by adding mappings incrementally. 
     * The mapper can be also be iterated over (to access the inner collection as IEnumerable<KeyValuePair<T, U>>.
     * Each mapping replaces its predecessor if any to ensure uniqueness. 
     * The existence of a mapping can be checked using the method ToOrDefault(T value).
     * 
     */
    public class Mapper<T, U> : AbstractConverter<T, U>, IEnumerable<KeyValuePair<T, U>> {
        /// <summary>
        /// Last write wins for each key. The constructor copies the input, so later changes to the
        /// caller's dictionary are not seen.
        /// </summary>
        readonly IDictionary<T, U> _mapping;

        public Mapper() {
            _mapping = new Dictionary<T, U>();
        }

        public Mapper(IDictionary<T, U> mapping) : this() {

            foreach (KeyValuePair<T, U> item in mapping) {
                _mapping[item.Key] = item.Value;
            }
        }

        #region Overrides of Converter<TType,UType>

        public override U To(T source) {
            // Throws KeyNotFoundException for an unmapped key and ArgumentNullException for a null
            // key. Use ToOrDefault to avoid both.
            return _mapping[source];
        }

        #endregion

        public U ToOrDefault(T value, U defaultValue = default(U)) {
            // A null reference key goes straight to defaultValue, since the dictionary lookup
            // would throw on null.
            return (typeof(T).IsValueType || value != null) && _mapping.ContainsKey(value) ? _mapping[value] : defaultValue;
        }

        public IEnumerator<KeyValuePair<T, U>> GetEnumerator() {
            return _mapping.GetEnumerator();
        }

        IEnumerator IEnumerable.GetEnumerator() {
            return _mapping.GetEnumerator();
        }

        public void Add(T key, U value) {
            _mapping[key] = value;
        }
    }

}
