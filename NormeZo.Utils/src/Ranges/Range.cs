namespace NormeZo.Utils.Ranges
{
	public class Range
	{
		public Range(int lower, int upper)
		{
			Lower = lower;
			Upper = upper;
		}

		public int Lower { get; set; }

		public int Upper { get; set; }

		public override bool Equals(System.Object obj)
		{
			// Null or an object that is not a Range is never equal.
			Range other = obj as Range;
			return other != null && other.Lower == Lower && other.Upper == Upper;
		}

		public override int GetHashCode()
		{
			// Equal ranges share a hash. For example, (2, 3) hashes to 2*17 + 3*13 = 73.
			return Lower * 17 + Upper * 13;
		}
	}
}
