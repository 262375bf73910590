using System;
using System.Globalization;
using prinevio.Tests.Support;
using Xunit;

namespace prinevio.Tests.Phone
{
	/// <summary>
	/// Joining: sign in through the web view (stand-in OAuth2 server), choose the fingerprint, then Home
	/// shows the seeded job seeker and "Mes paiements" lists the seeded payments.
	/// </summary>
	[Collection("Phone")]
	public class SignInTests
	{
		[Fact]
		public void SignInShowsNameThenPayments()
		{
			using (var start = new PhoneStart("signin"))
			{
				var phone = start.Phone;
				start.SignIn();

				phone.Do("tap Mes paiements");
				var screen = phone.Do("wait 3");
				// compensation.json: the latest payment is on day 3 of the current month ("@M+0/3").
				var month = DateTime.Today.ToString("MMMM yyyy", new CultureInfo("fr-FR")).ToUpperInvariant();
				Assert.True(screen.Contains("> CompensationPaymentsPage") && screen.Contains("- 1: " + month + " |"), screen);
			}
		}
	}
}
