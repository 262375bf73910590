using System.Collections;
using System.Collections.Generic;

namespace NormeZo.Utils.Converters
{
    /*
	 * 
	 * This class represents a two-way conversion from one type to another. 
	 * The mapper can be constructed using an IDictionary<T, U> or by adding mappings incrementally. 
	 * The mapper can be also be iterated over (to access the inner collection as IEnumerable<KeyValuePair<T, U>>.
	 * Each mapping replaces its predecessor if any to ensure uniqueness. 
	 * The existence of a mapping can be checked using FromOrDefault(U value) in the reverse direction or using the method ToOrDefault(T value).
	 * 
	 */

    public class TwoWayMapper<T, U> : AbstractTwoWayConverter<T, U>, IEnumerable<KeyValuePair<T, U>> {
        /// <summary>
        /// The two mappers are kept in step only through Add.
        /// </summary>
        readonly Mapper<T, U> _mapper;
        readonly Mapper<U, T> _reverseMapper;

        public TwoWayMapper() {
            _mapper = new Mapper<T, U>();
            _reverseMapper = new Mapper<U, T>();
        }

        public TwoWayMapper(IDictionary<T, U> mapping) : this() {
            // Going through Add keeps both directions filled. A null value reaching the reverse
            // mapper throws there.
            foreach (KeyValuePair<T, U> item in mapping) {
                Add(item.Key, item.Value);
            }
        }

        #region Overrides of Converter<TType,UType>

        public override T From(U source) {
            return _reverseMapper.To(source);
        }

        public T FromOrDefault(U value, T defaultValue = default(T)) {
            return _reverseMapper.ToOrDefault(value, defaultValue);
        }

        public override U To(T source) {
            return _mapper.To(source);
        }

        public U ToOrDefault(T value, U defaultValue = default(U)) {
            return _mapper.ToOrDefault(value, defaultValue);
        }

        #endregion

        public IEnumerator<KeyValuePair<T, U>> GetEnumerator() {
            return _mapper.GetEnumerator();
        }

        IEnumerator IEnumerable.GetEnumerator() {
            return _mapper.GetEnumerator();
        }

        /// <summary>
        /// Re-mapping a key leaves its old value's reverse entry behind. After Add(1,"a") and
        /// Add(1,"b"), From("a") still returns 1 while To(1) is "b". Two keys with the same value
        /// make the reverse direction keep the last key.
        /// </summary>
        public void Add(T key, U value) {
            _mapper.Add(key, value);
            _reverseMapper.Add(value, key);
        }
    }

}
