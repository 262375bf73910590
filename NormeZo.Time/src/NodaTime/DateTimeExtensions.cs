/*
 * Date comparison helpers that work on the DateTime values as given and convert no time zone.
 */
using System;

namespace NormeZo.Time.NodaTime
{
	public static class DateTimeExtensions
	{
		public static bool IsSameDay(this DateTime date, DateTime other)
		{
			// Compares calendar dates only, so 23:59 and 00:01 of the next day give false.
			return date.Date == other.Date;
		}

		public static bool IsBefore(this DateTime date, DateTime other)
		{
			return date < other;
		}

		public static bool IsAfter(this DateTime date, DateTime other)
		{
			return date > other;
		}

		/// <summary>
		/// The same day at 00:00.
		/// </summary>
		public static DateTime DateToMidnight(this DateTime date)
		{
			return date.Date;
		}
	}
}
