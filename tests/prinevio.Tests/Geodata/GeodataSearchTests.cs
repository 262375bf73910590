/*
 * Builds a throwaway SQLite file for each test instance and checks how the geographical repository
 * resolves city names, postcodes and agencies against it. The constructor creates the city,
 * department, region and relation tables through the repository's own connection and fills a few
 * rows. Dispose deletes the file. FileDatabase hands the repository this fixed path whatever name
 * it is asked for, so the name and version given to Init don't choose the file.
 */
using System;
using System.IO;
using NormeZo.Database.SQLite;
using SeldeTo.Core.Geodata.Extensions;
using SeldeTo.Core.Geodata.Services.GeographicalsDataRepository;
using SeldeTo.Core.Geodata.Services.GeographicalsDataRepository.Models.Impl;
using Xunit;

namespace prinevio.Tests.Geodata
{
	/// <summary>
	/// The geographical database as the agency and city searches read it, in a small database made
	/// here.
	/// </summary>
	public class GeodataSearchTests : IDisposable
	{
		/// <summary>
		/// A new GUID for each instance keeps tests from sharing a file.
		/// </summary>
		readonly string _path = Path.Combine(Path.GetTempPath(), "geodata-" + Guid.NewGuid() + ".db3");
		readonly SQLiteGeographicalDataRepository _repository;

		public GeodataSearchTests()
		{
			_repository = new SQLiteGeographicalDataRepository(new FileDatabase(_path));
			_repository.Init("geodb.db3", 1, "geoDbSchemaVersion");

			var connection = _repository.OpenConnection();
			connection.CreateTable<City>();
			connection.CreateTable<Department>();
			connection.CreateTable<Region>();
			connection.CreateTable<RegionDepartmentRelation>();
			connection.InsertAll(new[] { new City("42218", "Saint-Étienne"), new City("69202", "Sainte-Foy-lès-Lyon") });
			connection.InsertAll(new[] { new Region("84", "Auvergne-Rhône-Alpes"), new Region("94", "Corse"), new Region("04", "Réunion") });
			// Corse-du-Sud's code 2A differs from its postcode 20, and the Corsica test depends on
			// the 20 prefix because 20290 never starts with 2A.
			connection.InsertAll(new[]
			{
				new Department { Code = "42", Postcode = "42", Name = "Loire" },
				new Department { Code = "2A", Postcode = "20", Name = "Corse-du-Sud" },
				new Department { Code = "974", Postcode = "974", Name = "La Réunion" },
			});
			// Relations refer to rows by their insertion number, pairing each region with the
			// department inserted in the same position.
			connection.InsertAll(new[] { new RegionDepartmentRelation(1, 1), new RegionDepartmentRelation(2, 2), new RegionDepartmentRelation(3, 3) });
			// Closing here leaves each test to open its own connection.
			_repository.CloseConnection();
		}

		public void Dispose() => File.Delete(_path);

		[Fact]
		public void ACityIsFoundWhateverTheCaseAccentsAndHyphensTyped()
		{
			var connection = _repository.OpenConnection();

			// The trailing % makes this a prefix match on the normalized name, and
			// Sainte-Foy-lès-Lyon, which shares only the start, must stay out.
			var found = connection.Query<City>($"SELECT * FROM {City.TABLE_NAME} WHERE {City.COL_NORMALIZED_NAME} LIKE ?", "SAINT ÉTIEN".NormalizeForPlaceSearch() + "%");

			Assert.Equal(new[] { "Saint-Étienne" }, found.ConvertAll(c => c.Name));
			_repository.CloseConnection();
		}

		[Fact]
		public void APostcodeGivesItsRegion()
		{
			// 42000 starts with 42, Loire, which is linked to Auvergne-Rhône-Alpes.
			Assert.Equal("Auvergne-Rhône-Alpes", _repository.GetRegionFromPostalCode("42000"));
		}

		[Fact]
		public void EveryCorsicanPostcodeGivesCorsica()
		{
			Assert.Equal("Corse", _repository.GetRegionFromPostalCode("20290"));
		}

		[Fact]
		public void AnOverseasPostcodeGivesItsDepartment()
		{
			// The expected answer is the department's name, La Réunion, not the region row named
			// Réunion.
			Assert.Equal("La Réunion", _repository.GetRegionFromPostalCode("97400"));
		}

		[Fact]
		public void APostcodeOfNoDepartmentGivesNoRegion()
		{
			// No department has postcode 98, and the result is an empty string rather than null.
			Assert.Equal(string.Empty, _repository.GetRegionFromPostalCode("98000"));
		}

		/// <summary>
		/// Saint-Étienne has two postcodes, so Sainte-Foy-lès-Lyon (city 2) is the third postcode-city link.
		/// </summary>
		[Fact]
		public void TheAgenciesOfACityAreFoundByItsId()
		{
			var connection = _repository.OpenConnection();
			connection.CreateTable<Postcode>();
			connection.CreateTable<PostcodeCityRelation>();
			connection.InsertAll(new[] { new Postcode("42000"), new Postcode("42100"), new Postcode("69110") });
			connection.InsertAll(new[] { new PostcodeCityRelation(1, 1), new PostcodeCityRelation(2, 1), new PostcodeCityRelation(3, 2) });
			connection.Insert(new Department { Code = "69", Postcode = "69", Name = "Rhône" });
			connection.CreateTable<prinevio.Sources.Services.Database.Models.Agency>();
			connection.CreateTable<prinevio.Sources.Services.Database.Models.AgencyType>();
			connection.Insert(new prinevio.Sources.Services.Database.Models.Agency { Id = "69001", Name = "Agence de Sainte-Foy", City = "Sainte-Foy-lès-Lyon", PostCode = "69110" });
			connection.Insert(new prinevio.Sources.Services.Database.Models.AgencyType { AgencyId = "69001", Type = "ALE" });

			// City id 2 and type ALE together must lead to the single agency inserted above.
			var found = new prinevio.Sources.Services.Database.Agencies.Request.GetAgenciesFromCityAndTypeRequest(connection, "2", "ALE").DoRequest();

			Assert.Equal(new[] { "Agence de Sainte-Foy" }, found.ConvertAll(a => a.Name));
			_repository.CloseConnection();
		}

		/// <summary>
		/// The database file the repository opens, at a path of the test's.
		/// </summary>
		class FileDatabase : ISQLiteService
		{
			readonly string _path;

			public FileDatabase(string path) => _path = path;

			public SchemaUpgradeHandler SchemaUpgradeDelegate { get; set; }
			public string DatabaseFilename => Path.GetFileName(_path);
			public string DatabasePath => _path;
			public bool IsInitialized => true;
			/// <summary>
			/// Ignores the file name and schema version, so the repository always works on the
			/// test's file.
			/// </summary>
			public string InitWithDatabase(string dbFilename, int schemaVersion, string schemaVersionSettingsKey = null) => _path;
			/// <summary>
			/// Each call opens a new connection on the given path.
			/// </summary>
			public SQLite.Net.SQLiteConnection GetConnection(string dbPath) => new SQLite.Net.SQLiteConnection(new SQLitePlatformService().SQLitePlatform, dbPath);
			public SQLite.Net.SQLiteConnection GetConnection() => GetConnection(_path);
			/// <summary>
			/// Members the tests never need throw, so an unexpected call fails loudly.
			/// </summary>
			public string AttachDatabase(SQLite.Net.SQLiteConnection conn, string dbFilename, string alias) => throw new NotSupportedException();
			public void ResetDatabase(string dbFilename) => throw new NotSupportedException();
			public void SetSchemaVersion(int schemaVersion) => throw new NotSupportedException();
			public int GetSchemaVersion() => throw new NotSupportedException();
		}
	}
}
