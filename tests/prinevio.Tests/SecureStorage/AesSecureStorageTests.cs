using System;
using System.IO;
using NormeZo.SecureStorage;
using NormeZo.SecureStorage.Type;
using Plugin.SecureStorage;
using Xunit;

namespace prinevio.Tests.SecureStorage
{
	/// <summary>
	/// Secure storage on AES (the storage type it falls back to): values are kept encrypted with the
	/// key the phone sets at start and read back only with that key.
	/// </summary>
	public class AesSecureStorageTests
	{
		const string KEY = "00112233445566778899aabbccddeeff00112233445566778899aabbccddeeff";
		const string OTHER_KEY = "ffeeddccbbaa99887766554433221100ffeeddccbbaa99887766554433221100";

		[Fact]
		public void A_value_is_stored_encrypted_and_read_back_only_with_the_same_key()
		{
			var folder = Path.Combine(Path.GetTempPath(), "prinevio-data-" + Guid.NewGuid().ToString("N"));
			var previous = Environment.GetEnvironmentVariable("PRINEVIO_DATA");
			Environment.SetEnvironmentVariable("PRINEVIO_DATA", folder);
			try
			{
				new SecureStorageTypeService().SetStorageType(SecureStorageType.AesCryptography);
				SecureStorageService.AesEncryptionKey = KEY;
				var storage = new SecureStorageService(CrossSecureStorage.Current);

				Assert.True(storage.SetValue("pin", "pin-code-1234"));

				var stored = File.ReadAllText(Path.Combine(folder, "shared_prefs", "AesSecureStorage.json"));
				Assert.DoesNotContain("pin-code-1234", stored);
				Assert.True(storage.HasKey("pin"));
				Assert.Equal("pin-code-1234", storage.GetValue("pin"));

				SecureStorageService.AesEncryptionKey = OTHER_KEY;
				Assert.NotEqual("pin-code-1234", new SecureStorageService(CrossSecureStorage.Current).GetValue("pin", "none"));
			}
			finally
			{
				Environment.SetEnvironmentVariable("PRINEVIO_DATA", previous);
				Directory.Delete(folder, true);
			}
		}
	}
}
