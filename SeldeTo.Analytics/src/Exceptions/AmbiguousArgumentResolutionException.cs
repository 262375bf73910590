using System;
using System.Collections.Generic;

namespace SeldeTo.Analytics.Exceptions
{
	/// <summary>
	/// Raised when an argument type isn't compliant with respected object.
	/// <code>
	/// e.g.The method doSomething(Object o){} can't determine argument type null while given argument type is
	/// not type (null & null) but null instance
	/// </code>
	/// </summary>
	[Serializable]
    public class AmbiguousArgumentResolutionException : Exception
    {
		/// <summary>
		/// The arguments are kept so the failing call can be inspected.
		/// </summary>
		public Type SearchType {get; private set;}
		public List<object> TargetArguments {get; private set;}

        public AmbiguousArgumentResolutionException(Type searchedType, List<object> targetArguments) : base(
			string.Format("Can't resolve argument for {0}", searchedType))
        {
			SearchType = searchedType;
			TargetArguments = targetArguments;
        }

		protected AmbiguousArgumentResolutionException(
			System.Runtime.Serialization.SerializationInfo info,
			System.Runtime.Serialization.StreamingContext context) : base (info, context)
		{
		}
    }
}
