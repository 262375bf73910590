using System;
using System.IO;
using prinevio.Tests.Support;
using Xunit;

namespace prinevio.Tests.Phone
{
	/// <summary>
	/// Signed in, then started again on the same data folder: the fingerprint unlock, Home signed in,
	/// and the change of situation declared before still declared. Both starts are the phone program's
	/// own, each in a process of its own (PhoneStart.ColdStart), as `../shared/phone --data DIR` twice.
	/// </summary>
	[Collection("Phone")]
	public class RestoreTests
	{
		// The screen at the start, then after each command, then at quitting.
		static string[] Start(string data, params string[] commands) => PhoneStart.ColdStart(data, string.Join("\n", commands)).Split("\n> ");

		[Fact]
		public void StartAgainUnlocksSignedInWithDeclarationKept()
		{
			var data = Path.Combine(Path.GetTempPath(), "prinevio-restore-" + Guid.NewGuid().ToString("N"));
			var screens = Start(data, "tap Passer", "wait 3", "tap Se connecter", "wait 3", "tap Utiliser mon empreinte", "wait 3",
				"tap Changement de situation", "wait 3", "tap Arrêt maladie", "wait 2", "tap Oui", "tap Valider", "wait 2", "tap Valider", "wait 3");
			Assert.True(screens[^2].Contains("Votre arrêt maladie a bien été déclaré"), screens[^2]);

			screens = Start(data, "wait 2", "answer Touch the sensor", "wait 4", "tap Changement de situation", "wait 3");
			Assert.True(screens[1].Contains("--- biometric prompt"), screens[1]);
			Assert.True(screens[3].Contains("> HomePage") && screens[3].Contains("Camille MARTIN") && !screens[3].Contains("[Se connecter]"), screens[3]);
			Assert.True(screens[5].Contains("[[Arrêt maladie | Déjà déclaré]]"), screens[5]);
		}
	}
}
