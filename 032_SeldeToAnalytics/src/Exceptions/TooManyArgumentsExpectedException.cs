using System;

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
        /// TooManyArgumentsExpectedException has only a serialization constructor. These properties
        /// are set by no code that is shown here.
        /// </summary>
        public Type[] SearchType { get; private set; }

        public object[] TargetArguments { get; private set; }

        protected TooManyArgumentsExpectedException(
            System.Runtime.Serialization.SerializationInfo info,
            System.Runtime.Serialization.StreamingContext context)
            : base(info, context)
        {
        }
    }
}
