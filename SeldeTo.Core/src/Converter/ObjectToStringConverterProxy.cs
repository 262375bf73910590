using System;
using SeldeTo.Core.Converter;
using NormeZo.Commons.Converters.ItemConverters;
namespace SeldeTo.Core.Converter
{
    /// <summary>
    /// Object to string converter proxy call a Func on convert method.
    /// (Used when call ShowPicker() with stringConverterDelegate as param)
    /// </summary>
    public class ObjectToStringConverterProxy : IObjectToStringConverter
    {
        #region Private Properties

        /// <summary>
        /// Given once in the constructor and never replaced.
        /// </summary>
        Func<object, string> _delegateConverter;
        #endregion

        #region Constructor

        /// <summary>
        /// The delegate is not checked here; a null delegate fails only when Convert is called.
        /// </summary>
        public ObjectToStringConverterProxy(Func<object, string> delegateConverter)
        {
            _delegateConverter = delegateConverter;
        }

        #endregion

        /// <summary>
        /// Returns whatever the delegate returns for the value, null included.
        /// </summary>
        public string Convert(object value)
        {
            return _delegateConverter(value);
        }
    }
}
