using System;
using global::NodaTime;
using NormeZo.Time.Services;

namespace NormeZo.Time.NodaTime
{
	/// <summary>
	/// The one clock and delay service the code reads the time from.
	/// </summary>
	public static class CurrentClock
	{
		public static IClock Clock { get; set; } = SystemClock.Instance;

		public static ITimeService TimeService { get; set; } = new TimeService();

		public static DateTime UtcNow => Clock.GetCurrentInstant().ToDateTimeUtc();

		/// <summary>
		/// In the device's time zone.
		/// </summary>
		public static DateTime Now => UtcNow.ToLocalTime();
	}
}
