using System;
using System.Globalization;
using prinevio.Tests.Support;
using Xunit;

namespace prinevio.Tests.Phone
{
	/// <summary>
	/// The update-calendar reminder: the app started from it (its process gone) opens the calendar list
	/// with the servers' periods.
	/// </summary>
	[Collection("Phone")]
	public class NotificationTests
	{
		[Fact]
		public void CalendarReminderOpensCalendarList()
		{
			var data = PhoneStart.SkipOnboarding("notification");
			var screen = PhoneStart.ColdStart(data, "wait 3", "--notification 1");
			// declaration.json: four periods, the first from @D-3 to @D+12.
			var dates = string.Format(CultureInfo.InvariantCulture, "| Du {0:dd/MM/yy} au {1:dd/MM/yy} |", DateTime.Today.AddDays(-3), DateTime.Today.AddDays(12));
			Assert.True(screen.Contains("> StatusUpdateCalendarListPage") && screen.Contains("- 1: ") && screen.Contains(dates) && screen.Contains("- 4: "), screen);
		}
	}
}
