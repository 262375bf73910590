using System;
using System.Linq;
using System.Reflection;
using System.Collections.Generic;
using SeldeTo.Analytics.Exceptions;
using SeldeTo.Analytics.Utils;

namespace SeldeTo.Analytics.Events
{
	/// <summary>
	/// Argument resolver is used to match incoming array types to supported array types.
	///
	/// e.g
	/// <code>
	/// handler = (string s) => {};
	/// args    = new object[]{}; // this parameter will not be compliant with handler, since s won't have any associated value. You need to use otherwise <see cref="TooManyArgumentsExpectedException"/>
	/// args    = new object[]{"a.string"}; // this one is compliant, since .Net gives s associated value, which is "a.string"
	/// args    = new object[]{null}; // this one is also compliant
	/// </code>
	/// </summary>
    public class ArgumentsResolver
    {

        private readonly List<object> _arguments;

        public ArgumentsResolver(object[] arguments)
        {
			_arguments = arguments.AsList();
        }

        /// <summary>
        /// Only the first types.Length arguments are checked and returned, and extra arguments are
        /// dropped. For example, types {string} with args {"a", 1} gives {"a"}.
        /// </summary>
        public object[] Resolve(Type[] types)
        {
            if(types.Length > _arguments.Count)
            {
                throw new TooManyArgumentsExpectedException(types, _arguments);
            }

			var resolveArgs = new List<object>();
            for(var i = 0; i < types.Length; i++)
            {
                var expectedType = types[i];
                var arg = _arguments[i];
                if(IsCompliant(arg, expectedType))
                {
                    resolveArgs.Add(arg);
                }else {
                    throw new AmbiguousArgumentResolutionException(expectedType, _arguments);
                }
            }
            return resolveArgs.ToArray();
        }

        private bool IsCompliant(object arg, Type expectedType)
        {
            var expectedTypeInfo = expectedType.GetTypeInfo();
            if(arg == null)
            {
                // Null fits reference types and Nullable<T>, and no other value type. For example,
                // null for int fails but null for int? passes.
                return !expectedTypeInfo.IsValueType || (Nullable.GetUnderlyingType(expectedType) != null);
            }
            // Assignability allows subclasses and interfaces, but not numeric widening: a boxed
            // int is not compliant with long.
            return expectedTypeInfo.IsAssignableFrom(arg.GetType().GetTypeInfo());
        }

    }
}
