/*
 * Seeds a version-0 account in a settings store kept under a fresh temporary PRINEVIO_DATA folder.
 * It then loads through a version manager whose last registered version is V1. The first load must
 * convert through ConverterV1 and record version 1. A second load must return the same data
 * without converting again. The environment variable is restored and the folder deleted even when
 * an assert fails.
 */
using System;
using System.IO;
using Newtonsoft.Json;
using NormeZo.SecureStorage;
using NormeZo.VersionManager;
using NormeZo.VersionManager.Model;
using NormeZo.VersionManager.ModelConverter;
using Plugin.Settings;
using Xunit;

namespace prinevio.Tests.VersionManager
{
	/// <summary>
	/// A model saved by an older app version is upgraded on load, registered as AccountModule does
	/// (version key and models in the settings, V0 without a converter, V1 converting from V0).
	/// </summary>
	public class ModelMigrationTests
	{
		[Fact]
		public void An_old_stored_model_is_converted_on_load_and_saved_under_the_new_version()
		{
			var folder = Path.Combine(Path.GetTempPath(), "prinevio-data-" + Guid.NewGuid().ToString("N"));
			var previous = Environment.GetEnvironmentVariable("PRINEVIO_DATA");
			Environment.SetEnvironmentVariable("PRINEVIO_DATA", folder);
			try
			{
				var settings = CrossSettings.Current;
				// Only the V0 JSON is stored, under "account", with no "account_version" entry.
				settings.AddOrUpdateValue("account", JsonConvert.SerializeObject(new AccountV0 { AccessToken = "token-1" }));

				var converter = new ConverterV1();
				var manager = new JsonModelVersionManagerBuilder("account_version", settings, new JsonSerializerSettings())
					.WithSecureStorage(CrossSecureStorageServices.Current)
					.Register<AccountV0>("account")
					.Register<AccountV1>("accountV1", converter)
					.Build<AccountV1>();

				var account = manager.LoadLastVersion();
				Assert.Equal("token-1", account.Session.AccessToken);
				Assert.True(account.SessionLocked);
				Assert.Equal(1, settings.GetValueOrDefault("account_version", 0));

				// Calls staying at 1 shows that the second load read the saved V1 model rather
				// than converting again.
				Assert.Equal("token-1", manager.LoadLastVersion().Session.AccessToken);
				Assert.Equal(1, converter.Calls);
			}
			finally
			{
				Environment.SetEnvironmentVariable("PRINEVIO_DATA", previous);
				Directory.Delete(folder, true);
			}
		}

		public class AccountV0 : IVersionedModel
		{
			public string AccessToken { get; set; }
			public int Version => 0;
		}

		public class AccountV1 : IVersionedModel
		{
			public AccountV0 Session { get; set; }
			public bool SessionLocked { get; set; }
			public int Version => 1;
		}

		class ConverterV1 : IModelConverter
		{
			public int Calls;

			/// <summary>
			/// Wraps the old model as Session and sets SessionLocked, so a converted model can be
			/// told apart from one read as V1.
			/// </summary>
			public IVersionedModel UpgradeFromPreviousVersion(IVersionedModel versionedObject)
			{
				Calls++;
				return new AccountV1 { Session = (AccountV0)versionedObject, SessionLocked = true };
			}
		}
	}
}
