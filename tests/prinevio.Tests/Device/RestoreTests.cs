using System;
using System.Diagnostics;
using System.IO;
using System.Text;
using Xunit;

namespace prinevio.Tests.Phone
{
	/// <summary>
	/// Signed in, then started again on the same data folder: the fingerprint unlock, Home signed in,
	/// and the change of situation declared before still declared. Both starts are the phone program's
	/// own, each in a process of its own, as `../shared/phone --data DIR` twice: in this process the
	/// app's container and statics would outlive a phone, so a start here is no restart.
	/// </summary>
	[Collection("Phone")]
	public class RestoreTests
	{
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

		/// <summary>
		/// The phone program (stubs/Device) started on the data folder; the screen it printed at the
		/// start, then after each command, then at quitting.
		/// </summary>
		static string[] Start(string data, params string[] commands)
		{
			var info = new ProcessStartInfo("dotnet") { RedirectStandardInput = true, RedirectStandardOutput = true, StandardOutputEncoding = Encoding.UTF8 };
			foreach (var argument in new[] { Path.Combine(AppContext.BaseDirectory, "prinevio.Device.dll"), "--data", data })
				info.ArgumentList.Add(argument);
			using (var phone = Process.Start(info))
			{
				var output = phone.StandardOutput.ReadToEndAsync();
				phone.StandardInput.Write(string.Join("\n", commands) + "\nquit\n");
				phone.StandardInput.Close();
				if (!phone.WaitForExit(120000))
					phone.Kill(true);
				return output.Result.Split("\n> ");
			}
		}
	}
}
