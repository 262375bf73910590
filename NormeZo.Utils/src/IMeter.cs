namespace NormeZo.Utils
{
	/// <summary>
	/// Computes and exposes basic statistics on a running basis.
	/// </summary>
	public interface IMeter
	{
		/// <summary>
		/// Gets the sum of all points.
		/// </summary>
		/// <value>The sum.</value>
		double Sum { get; }

		/// <summary>
		/// Gets the mean across all points.
		/// </summary>
		/// <value>The mean.</value>
		double Mean { get; }
	
		/// <summary>
		/// Gets the maximum point.
		/// </summary>
		/// <value>The max.</value>
		double Max { get; }

		/// <summary>
		/// Gets the minimum point.
		/// </summary>
		/// <value>The min.</value>
		double Min { get; }

		/// <summary>
		/// Gets the count of points.
		/// </summary>
		/// <value>The count.</value>
		int Count { get; }
	}
}
