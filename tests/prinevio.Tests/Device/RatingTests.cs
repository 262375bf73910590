using System;
using System.IO;
using System.Text.Json;
using System.Text.Json.Nodes;
using prinevio.Tests.Support;
using Xunit;

namespace prinevio.Tests.Phone
{
	/// <summary>
	/// The rating prompt: due at the third start once a declaration is completed, it shows once, and
	/// "Noter l'application" opens the store address of the remote configuration.
	/// </summary>
	[Collection("Phone")]
	public class RatingTests
	{
		[Fact]
		public void PromptShowsOnceOnThirdStartAndRateOpensStore()
		{
			var data = PhoneStart.SkipOnboarding("rating");
			// One completed declaration, as the app counts it when one ends (the declarations are
			// driven in their own tests).
			var settings = Path.Combine(data, "settings.json");
			var values = JsonNode.Parse(File.ReadAllText(settings));
			values["rating_trigger_on_actualization_completed_done_trigger_key"] = 1;
			File.WriteAllText(settings, values.ToJsonString());
			Assert.DoesNotContain("RatingPopup", PhoneStart.ColdStart(data, "wait 2"));

			var screens = PhoneStart.ColdStart(data, "wait 2\ntap Noter l'application").Split("\n> ");
			Assert.True(screens[1].Split("--- overlay RatingPopup").Length == 2, screens[1]);
			var store = JsonNode.Parse(File.ReadAllText(Path.Combine(AppContext.BaseDirectory, "Data", "remote-config.json")), null,
				new JsonDocumentOptions { CommentHandling = JsonCommentHandling.Skip })["url_notation"].GetValue<string>();
			Assert.True(screens[2].Contains("browser: " + store) && !screens[2].Contains("RatingPopup"), screens[2]);
		}
	}
}
