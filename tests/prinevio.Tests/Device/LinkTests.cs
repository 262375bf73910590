using System;
using prinevio.Tests.Support;
using StandIn.Phone;
using Xunit;

namespace prinevio.Tests.Phone
{
	/// <summary>
	/// Links: the app started by an openurl link opens the address it carries (decoded) in the app.
	/// </summary>
	[Collection("Phone")]
	public class LinkTests
	{
		[Fact]
		public void OpenUrlLinkOpensItsAddress()
		{
			var link = new Intent { Data = new Uri("com.example.jobseekerapp://openurl?url=https%3A%2F%2Fwww.employment-agency.example%2Faide%3Ftheme%3Dactualisation&openinapp=true&screenname=aide") };
			using (var start = new PhoneStart("link", intent: link))
			{
				var screen = start.Phone.Do("wait 1");
				Assert.Contains("browser tab: https://www.employment-agency.example/aide?theme=actualisation ", screen);
			}
		}
	}
}
