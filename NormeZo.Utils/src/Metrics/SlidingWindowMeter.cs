/*
 * Reports sum, mean, minimum and maximum over only the most recent values, up to the window size;
 * Add enqueues and drops the oldest value once the queue exceeds the window. Statistics are
 * recomputed from the queue on every read and return 0 when it is empty. With a window of 3,
 * adding 1, 2, 3, 4 leaves 2, 3, 4, with mean 3.
 */
using System.Collections.Generic;
using System.Linq;


namespace NormeZo.Utils.Metrics
{
	public class SlidingWindowMeter : IMeter
	{
		readonly int _count;

		readonly Queue<double> _values = new Queue<double>();

		public SlidingWindowMeter(int windowSize)
		{
			_count = windowSize;
		}

		public void Add(double value)
		{
			_values.Enqueue(value);

			if (_values.Count > _count)
			{
				_values.Dequeue();
			}
		}

		public double Sum => _values.Sum();

		public double Mean
		{
			get
			{
				if (Count == 0)
				{
					return 0.0;
				}

				return Sum / Count;
			}
		}

		public double Max
		{
			get
			{
				if (!_values.Any())
				{
					return 0.0;
				}

				return _values.Max();
			}
		}

		public double Min
		{
			get
			{
				if (!_values.Any())
				{
					return 0.0;
				}

				return _values.Min();
			}
		}

		public int Count => _values.Count;

		public void Clear()
		{
			_values.Clear();
		}
	}
}
