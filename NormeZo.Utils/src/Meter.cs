/*
 * Keeps a running count, sum, minimum and maximum of added values in constant memory; Mean, Min
 * and Max report 0 until the first Add. Min and max start at the extreme doubles, so the first
 * value replaces both.
 */
using System;

namespace NormeZo.Utils
{
	public class Meter : IMeter
	{
		public Meter()
		{
			_min = Double.MaxValue;
			_max = Double.MinValue;
		}

		double _min;
		double _max;

		public double Sum { get; private set; }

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
				if (Count == 0)
				{
					return 0.0;
				}

				return _max;
			}
		}

		public double Min
		{
			get
			{
				if (Count == 0)
				{
					return 0.0;
				}

				return _min;
			}
		}

		public int Count { get; private set; }

		public void Add(double value)
		{
			_min = Math.Min(value, _min);
			_max = Math.Max(value, _max);
			Count++;

			Sum += value;
		}
	}
}
