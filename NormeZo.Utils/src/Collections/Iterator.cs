using System.Collections;
using System.Collections.Generic;

namespace NormeZo.Utils.Collections
{
    /// <summary>
    /// An implementation of <see cref="IIterator{T}"/>. Provides one way to utilities to iterators,
    /// allowing null values as elements and offering the same semantics that are expected in .net 3.5,
    /// despite it's lack of GetCurrent/SetCurrent like functionality. Instances cannot be used
    /// in a "foreach" statement.
    /// </summary>
    public class Iterator<T> : Iterator, IIterator<T>
    {
        /// <summary>
        /// Creates an iterator backed by an enumerator for the collection type.
        /// </summary>
        /// <param name="enumerator">The underlying enumerator to wrap for Iterator implementation.</param>
        public Iterator(IEnumerator<T> enumerator)
            : base(enumerator)
        {
        }

        #region IIterator[T] interface
        /// <see cref="IIterator{T}.Next()"/>
        public new T Next()
        {
            // The cast from object is safe because the base only holds values from an
            // IEnumerator<T>; a null element stays as default.
            return (T)base.Next();
        }
        #endregion
    }
    
    /// <summary>
    /// An implementation of <see cref="IIterator"/>. Provides one way to utilities to iterators,
    /// allowing null values as elements and offering the same semantics that are expected in .net 3.5,
    /// despite it's lack of GetCurrent/SetCurrent like functionality. Instances cannot be used
    /// in a "foreach" statement.
    /// </summary>
    public class Iterator : IIterator
    {
        #region Fields
        private readonly IEnumerator _enumerator;
        private bool _initialized;
        /// <summary>
        /// This starts true and is settled by Init on the first call, so HasNext never advances the
        /// enumerator after that.
        /// </summary>
        private bool _hasNext = true;
        private object _next;
        #endregion

        /// <summary>
        /// Initializes a new instance of the <see cref="Iterator"/> class.
        /// </summary>
        /// <param name="enumerator">Enumerator supplied for the Iterator.</param>
        public Iterator(IEnumerator enumerator)
        {
            _enumerator = enumerator;
        }

        #region IIterator interface
        /// <inheritdoc />
        public bool HasNext()
        {
            // The first element is fetched lazily, so constructing an iterator never touches the
            // enumerator.
            if (!_initialized) {
                Init();
            }
            
            return _hasNext;
        }

        /// <inheritdoc />
        public object Next()
        {
            // Next always reads one item ahead: it returns the buffered value and then prefetches
            // the following one.
            if (!_initialized) {
                Init();
            }
            
            // Once the enumerator is exhausted this keeps returning the last item, since _next is
            // never cleared; callers must check HasNext first.
            object returnValue = _next;
            
            if (_enumerator.MoveNext()) {
                _next = _enumerator.Current;        
            } else {
                _hasNext = false;
            }
            
            return returnValue;
        }
        #endregion
        
        private void Init()
        {
            //If 0 items, false will mean enumerator is exhausted. 1+ up.
            if (_enumerator.MoveNext()) {
                _next = _enumerator.Current;
            } else {
                _hasNext = false;
            }
            
            _initialized = true;
        }
    }
}
