/*
 * Lazily creates one shared instance of T from a supplied factory the first time Default is read.
 * Double-checked locking ensures that concurrent first reads run the factory only once.
 */
using System;

namespace NormeZo.UIComponents.Utils
{
    internal class DefaultInstanceFactory<T>
        where T : class
    {
        private readonly Func<T> _factory;
        private T _defaultInstance;
        private readonly object _instanceLock = new object();

        public T Default
        {
            get
            {
                if (_defaultInstance == null)
                {
                    lock (_instanceLock)
                    {
                        // The second check inside the lock stops a thread that waited on the lock
                        // from creating a second instance. If the factory returns null, the
                        // factory runs again on the next read.
                        if (_defaultInstance == null)
                        {
                            _defaultInstance = _factory.Invoke();
                        }
                    }
                }

                return _defaultInstance;
            }
        }

        internal DefaultInstanceFactory(Func<T> factory)
        {
            _factory = factory;
        }
    }
}
