/*
 * Finds departments and cities whose postal code starts with a prefix and returns both as Location
 * rows. The SQL is built once by Smart.Format. Each branch renames its columns to Location's
 * column names and writes its source table name into the type column. Each branch is sorted
 * case-insensitively by name, then by postcode, and is capped on its own. A final LIMIT then caps
 * the combined rows.
 */
using System.Collections.Generic;
using SQLite.Net;
using prinevio.Sources.Services.Database.Models;
using prinevio.Sources.Services.Database.Request;
using SmartFormat;
using SeldeTo.Core.Geodata.Services.GeographicalsDataRepository.Models.Impl;

namespace prinevio.Sources.Services.Database.Locations.Request
{
	public class GetLocationPostalCodeBeginningWith : AbstractRequest<List<Location>>
    {
		/// <summary>
		/// Cities reach postcodes through the relation table, so a city with several matching
		/// postcodes appears once per postcode.
		/// </summary>
		private static string LOCATIONS_POSTAL_CODE_START_WITH = 
			Smart.Format(""
				+ "select * from ("
					+ "select "
						+ "{D.COL_ID} as {L.ID_COLUMN_NAME}, "
						+ "{D.COL_NAME} as {L.NAME_COLUMN_NAME}, "
						+ "{D.COL_POSTCODE} as {L.POSTCODE_COLUMN_NAME},"
						+ "\"{D.TABLE_NAME}\" as {L.TYPE_COLUMN_NAME} "
						+ "from {D.TABLE_NAME} as d "
						+ "where d.{D.COL_POSTCODE} LIKE ? "
						+ "ORDER BY {L.NAME_COLUMN_NAME} COLLATE NOCASE, {L.POSTCODE_COLUMN_NAME} "
						+ "LIMIT ?"
				+ ") UNION ALL "
				+ "select * from ("
					+ "select "
						+ "c.{C.COL_ID} as {L.ID_COLUMN_NAME}, "
						+ "c.{C.COL_NAME} as {L.NAME_COLUMN_NAME}, "
						+ "p.{P.COL_CODE} as {L.POSTCODE_COLUMN_NAME}, "
						+ "\"{C.TABLE_NAME}\" as {L.TYPE_COLUMN_NAME} "
						+ "from {C.TABLE_NAME} as c, {PC.TABLE_NAME} as pc, {P.TABLE_NAME} as p "
						+ "where p.{P.COL_CODE} LIKE ? "
						+ "and c.{C.COL_ID} = pc.{PC.COL_CITY_ID} "
						+ "and p.{P.COL_ID} = pc.{PC.COL_POSTCODE_ID} "
						+ "ORDER BY {L.NAME_COLUMN_NAME} COLLATE NOCASE, {L.POSTCODE_COLUMN_NAME} "
						+ "LIMIT ?"
				+ ") "
				+ "LIMIT ?;"
				, new {
           			C = new City(), D = new Department(), L = new Location(),
					PC = new PostcodeCityRelation(), P = new Postcode()
				}
			);

		private string _postalCode;
		private int _maxResult;

		/// <summary>
		/// The default of int.MaxValue leaves all three LIMITs with no practical cap.
		/// </summary>
		public GetLocationPostalCodeBeginningWith(SQLiteConnection connection, string postalCode, int maxResult=int.MaxValue) :
			base(connection)
		{
			_postalCode = postalCode;
			_maxResult = maxResult;
		}

		public override List<Location> DoRequest () 
        {
			// A prefix of "75" becomes "75%", matching any code that starts with 75.
			string postalCode = _postalCode + "%";

			// Values follow the order of the ? marks: department prefix, department limit, city
			// prefix, city limit, overall limit. With maxResult 10, each branch gives at most 10
			// rows and at most 10 of the combined 20 are returned.
			var list = Connection.Query<Location>(LOCATIONS_POSTAL_CODE_START_WITH, new object[]{
				postalCode, _maxResult, postalCode, _maxResult, _maxResult});
			return list;
        }
	}
}
