/*
 * Holds two integer bounds compared by value: two Range objects are equal when both bounds match,
 * and the hash is Lower * 17 + Upper * 13.
 */
using System;

namespace SeldeTo.Core.Utils
{
	public class Range
	{

		public Range (int lower, int upper)
		{
			Lower = lower;
			Upper = upper;
		}

		public int Lower { get; set; }

		public int Upper { get; set; }

		public override bool Equals (Object obj)
		{
			var other = obj as Range;
			return other != null && other.Lower == Lower && other.Upper == Upper;
		}

		public override int GetHashCode ()
		{
			return Lower * 17 + Upper * 13;
		} 
	}
}
