/*
 * Holds a value of any type and renders it as text through a lookup table for analytics
 * attributes.
 */
using System;
using System.Collections.Generic;
using NormeZo.LoggerFacade;

namespace prinevio.Sources.Analytics.Event
{
    public class MappedValueWrapper<T> : IValueWrapper<T>
    {
        private readonly IDictionary<T, string> _mapping;
        private readonly ILogger _logger = Log.ForContext<MappedValueWrapper<T>>();

        public MappedValueWrapper(IDictionary<T, string> mapping)
        {
            _mapping = mapping;
        }

        public T Value { get; set; }

        public override string ToString()
        {
            try
            {
                // An unset Value is default(T). A key missing from the table, including that
                // default, is caught below, logged and rendered as an empty string instead of
                // throwing.
                return _mapping[Value];
            }
            catch (Exception e)
            {
                _logger.Error("Unrecognized value: {0}", Value, e);
                return string.Empty;
            }
        }
    }
}
