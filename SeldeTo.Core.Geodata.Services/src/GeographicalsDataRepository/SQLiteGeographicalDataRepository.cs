/*
 * Reads department and region data from a SQLite database whose path is obtained in Init through
 * the SQLite service, so Init must run before any query or every query returns an empty result.
 * Each query opens a connection, reads, then closes it, so no connection stays open between calls.
 * GetAllDepartments returns departments ordered by Id, and GetRegionFromPostalCode maps a postal
 * code to a department by prefix, then through the relation table to a region name.
 */
using System.Collections.Generic;
using System.Linq;
using NormeZo.Database.SQLite;

namespace SeldeTo.Core.Geodata.Services.GeographicalsDataRepository
{
	public class SQLiteGeographicalDataRepository : IGeographicalDataRepository
	{
		ISQLiteService _sqliteService;
		SQLite.Net.SQLiteConnection _connection;

		string _dbFilename;
		int _dbSchemaVersion;
		string _dbSchemaVersionSettingsKey;
		string _dbPath;

		public SQLiteGeographicalDataRepository(ISQLiteService sqliteService) {
			_sqliteService = sqliteService;
		}

		public void Init(string databaseFilename, int databaseVersion, string databaseVersionSettingsKey) {
			_dbFilename = databaseFilename;
			_dbSchemaVersion = databaseVersion;
			_dbSchemaVersionSettingsKey = databaseVersionSettingsKey;

			_dbPath = _sqliteService.InitWithDatabase(_dbFilename, _dbSchemaVersion, _dbSchemaVersionSettingsKey);
		}

		#region region of GeographicalsData
		public IEnumerable<Models.Impl.Department> GetAllDepartments()
		{
			OpenConnection();

			IEnumerable<Models.Impl.Department> returned;

			// The connection is null when Init never set a path or the service returned no
			// connection; an empty list is returned instead of throwing.
			if (_connection != null)
			{
				returned = _connection.Table<Models.Impl.Department>().OrderBy(t => t.Id).ToList();
			}
			else
			{
				returned = new List<Models.Impl.Department>();
			}

			CloseConnection();

			return returned;
		}

		public string GetRegionFromPostalCode(string postalCode)
		{
			OpenConnection();

			Models.Impl.Department department = null;
			int regionId = -1;
			string regionName = string.Empty;

			if (_connection != null)
			{
				// Postal codes the utility classifies as Corsican are replaced with "2A" before
				// the prefix search below.
				if (Utils.GeographicalUtils.IsCorsicaPostalCode(postalCode))
				{
					postalCode = "2A";
				}

				// Picks the first department, ordered by Id, whose code is a prefix of the postal
				// code; e.g. "75011" matches code "75". With no match, department is null and
				// the region name stays empty.
				department = (from departments in _connection.Table<Models.Impl.Department>().OrderBy(t => t.Id)
							  where postalCode.StartsWith(departments.Code)
							  select departments).FirstOrDefault();

				if (department != null)
				{
					// FirstOrDefault yields 0 when no relation row exists, so the region lookup
					// then runs with Id 0 and region may be null.
					regionId = (from regionDepartments in _connection.Table<Models.Impl.RegionDepartmentRelation>()
								where regionDepartments.DepartmentId.Equals(department.Id)
								select regionDepartments.RegionId).FirstOrDefault();

					var region = ((from regions in _connection.Table<Models.Impl.Region>()
								  where regions.Id.Equals(regionId)
								  select regions.Name).FirstOrDefault());

					regionName = Utils.GeographicalUtils.GetRegionOrDomTomDepartmentName(region, department.Code, department.Name);
				}
			}
			CloseConnection();

			return regionName;
		}
		#endregion

		#region SQliteConnection
		/// <summary>
		/// Reuses a connection already held and only asks the service for a new one when none is
		/// held and Init has set the path; otherwise it returns null.
		/// </summary>
		public SQLite.Net.SQLiteConnection OpenConnection()
		{
			if (_connection == null && _dbPath != null)
			{
				_connection = _sqliteService.GetConnection(_dbPath);
			}
			return _connection;
		}

		public void CloseConnection()
		{
			if (_connection != null)
			{
				_connection.Close();
				// Clearing the field lets the next OpenConnection create a fresh connection rather
				// than reuse a closed one.
				_connection = null;
			}
		}

		public SQLite.Net.SQLiteConnection Connection
		{
			get { return _connection; }
		}
		#endregion
	}
}
