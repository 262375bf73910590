using System;
using System.Collections.Generic;

namespace SeldeTo.Analytics.Exceptions
{
    /// <summary>
    /// Raised when handler expect more arguments than argument you want to pass.
    /// <code>
    /// e.g
    /// System.Action<string> Handler = (str) => {};
    /// 
    /// object[] arguments = new object[]{};
    /// 
    /// What should str become ?
    /// <code>
    /// <para><see cref="AmbiguousArgumentResolutionException"/></para>
    /// </summary>
    [Serializable]
    public class TooManyArgumentsExpectedException : Exception
    {
        /// <summary>
        /// The expected types and the arguments given, so the failing call can be inspected.
        /// </summary>
        public Type[] SearchType { get; private set; }

        public object[] TargetArguments { get; private set; }

        public TooManyArgumentsExpectedException(Type[] searchedTypes, List<object> targetArguments) : base(
            string.Format("{0} arguments expected, {1} given", searchedTypes.Length, targetArguments.Count))
        {
            SearchType = searchedTypes;
            TargetArguments = targetArguments.ToArray();
        }

        protected TooManyArgumentsExpectedException(
            System.Runtime.Serialization.SerializationInfo info,
            System.Runtime.Serialization.StreamingContext context)
            : base(info, context)
        {
        }
    }
}
