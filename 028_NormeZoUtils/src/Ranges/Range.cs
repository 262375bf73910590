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
			// The cast has no type check, so obj must be a non-null Range.
			return ((Range)obj).Lower == Lower && ((Range)obj).Upper == Upper;
		}

		public override int GetHashCode()
		{
			// Equal ranges share a hash. For example, (2, 3) hashes to 2*17 + 3*13 = 73.
			return Lower * 17 + Upper * 13;
		}
	}
}
