using System;
using System.Globalization;
using System.IO;
using prinevio.Tests.Support;
using Xunit;

namespace prinevio.Tests.Phone
{
	/// <summary>
	/// The update calendar: the periods and payment dates of declaration.json's "calendrier", then one
	/// month's opening and closing put in the device calendar and taken out again.
	/// </summary>
	[Collection("Phone")]
	public class CalendarTests
	{
		[Fact]
		public void PeriodsListedAndAMonthPutInAndOutOfTheDeviceCalendar()
		{
			using (var start = new PhoneStart("calendar"))
			{
				var phone = start.Phone;
				start.SignIn();
				var fr = new CultureInfo("fr-FR");
				var today = DateTime.Today;

				phone.Do("tap Calendrier");
				var screen = phone.Do("wait 2");
				// declaration.json: periods from day -3, +27, +57, +88 to 15 days later, paid on their 8th day.
				var starts = new[] { -3, 27, 57, 88 };
				for (var i = 0; i < starts.Length; i++)
				{
					var from = today.AddDays(starts[i]);
					var row = string.Format(fr, "- {0}: {1} | Du {2:dd/MM/yy} au {3:dd/MM/yy} | Paiement à partir du {4:dd/MM/yy}",
						i + 1, from.ToString("MMMM yyyy", fr).ToUpper(fr), from, from.AddDays(15), from.AddDays(8));
					Assert.True(screen.Contains(row), row + "\n" + screen);
				}

				phone.Do("tap Ajouter au calendrier");
				phone.Do("wait 2");
				screen = phone.Do("pick 2");
				// The month picked shows checked, the others not.
				Assert.Matches(@"- 1: .* \| Check: off\n- 2: .* \| Check: on\n- 3: .* \| Check: off\n", screen);
				var calendar = File.ReadAllText(Path.Combine(start.Data, "calendar.json"));
				var open = string.Format(fr, "ouverte à partir du {0:dddd d MMMM yyyy}.", today.AddDays(27));
				var close = string.Format(fr, "ouverte le {0:dddd d MMMM yyyy} se termine", today.AddDays(27));
				Assert.True(calendar.Contains(open) && calendar.Contains(close), calendar);

				Assert.Matches(@"- 2: .* \| Check: off\n", phone.Do("pick 2"));
				calendar = File.ReadAllText(Path.Combine(start.Data, "calendar.json"));
				Assert.True(!calendar.Contains("Ouverture") && !calendar.Contains("Fin de"), calendar);
			}
		}
	}
}
