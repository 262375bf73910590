/*
 * Creates a value wrapper that renders its value through the given mapping, returned as
 * IValueWrapper.
 */
using System.Collections.Generic;

namespace prinevio.Sources.Analytics.Event
{
    public static class ValueWrapper
    {
        public static IValueWrapper<T> FromMapping<T>(IDictionary<T, string> mapping)
        {
            return new MappedValueWrapper<T>(mapping);
        }
    }
}
