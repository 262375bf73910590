using System;
using System.Globalization;
using prinevio.Tests.Support;
using Xunit;

namespace prinevio.Tests.Phone
{
	/// <summary>
	/// Compensation: compensation.json's payments listed a month each with the total paid; then the
	/// back-to-work simulator, which takes no letters, for a gross pay typed in.
	/// </summary>
	[Collection("Phone")]
	public class CompensationTests
	{
		[Fact]
		public void PaymentsByMonthThenSimulatedAllowance()
		{
			using (var start = new PhoneStart("compensation"))
			{
				var phone = start.Phone;
				start.SignIn();
				var fr = new CultureInfo("fr-FR");
				var month = new DateTime(DateTime.Today.Year, DateTime.Today.Month, 1);

				phone.Do("tap Mes paiements");
				var screen = phone.Do("wait 2");
				// compensation.json: a payment in each of the last five months, newest first, and its montantPaiement.
				var totals = new[] { 1401.62, 1422.07, 1468.85, 1656.39, 812.30 };
				for (var i = 0; i < totals.Length; i++)
				{
					var row = string.Format(fr, "- {0}: {1} | ", i + 1, month.AddMonths(-i).ToString("MMMM yyyy", fr).ToUpper(fr));
					var total = string.Format(fr, "| Total versé | {0:N2} € |", totals[i]);
					var at = screen.IndexOf(row, StringComparison.Ordinal);
					Assert.True(at >= 0 && screen.IndexOf('\n', at) > screen.IndexOf(total, at), row + total + "\n" + screen);
				}

				phone.Do("back");
				phone.Do("tap Mon indemnisation");
				phone.Do("wait 2");
				phone.Do("tap Simuler une reprise d'emploi");
				// The phone is 360 dp wide, a small screen: the label shortens the month.
				var field = "Salaire brut de " + month.ToString("MMM yyyy", fr);
				screen = phone.Do("type " + field + " mille");
				Assert.True(screen.Contains("[Simuler] (disabled)"), screen);
				phone.Do("type " + field + " 1200");
				phone.Do("tap Simuler");
				screen = phone.Do("wait 2");
				// profile.json: 52,37 € a day, 412 days left. The month pays the days its allowance less
				// 70% of the pay still covers.
				var days = (int)Math.Floor((30 * 52.37 - 0.7 * 1200) / 52.37);
				var amount = string.Format(fr, "{0:N2} €", days * 52.37);
				Assert.True(screen.Contains(amount) && screen.Contains((412 - days) + " jours de droits restants"), amount + "\n" + screen);
			}
		}
	}
}
