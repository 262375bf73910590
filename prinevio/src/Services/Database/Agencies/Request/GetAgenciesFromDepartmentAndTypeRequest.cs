/*
 * Finds agencies whose postcode starts with a department's postcode and that have an agency type
 * containing a given text. The SQL is built once for the class by Smart.Format, which fills in
 * table and column names from fresh model instances. DoRequest binds the department id and the
 * wrapped type text. DISTINCT removes the repeats the join produces when one agency has several
 * matching types.
 */
using System.Collections.Generic;
using SQLite.Net;
using prinevio.Sources.Services.Database.Models;
using prinevio.Sources.Services.Database.Request;
using SmartFormat;
using SeldeTo.Core.Geodata.Services.GeographicalsDataRepository.Models.Impl;

namespace prinevio.Sources.Services.Database.Agencies.Request {
	using Agency = prinevio.Sources.Services.Database.Models.Agency;
	public class GetAgenciesFromDepartmentAndTypeRequest : AbstractRequest<List<Agency>> {
		private static string AGENCIES_BY_DEPARTMENT_ID = 
			Smart.Format(""
				+ "SELECT DISTINCT a.* FROM "
				+ "{A.TABLE_NAME} as a, "
				+ "{AT.TABLE_NAME} as at, "
				+ "{D.TABLE_NAME} as d "
				+ "WHERE "
				+ "at.{AT.COL_ID_AGENCY}=a.id AND "
				+ "d.{D.COL_ID}=? AND "
				+ "a.{A.POST_CODE_COLUMN_NAME} LIKE d.{D.COL_POSTCODE} || '%' AND "
				+ "at.{AT.COL_ID_AGENCY} = a.{A.ID_COLUMN_NAME} AND "
				+ "at.{AT.COL_TYPE} LIKE ? ;"
				, new {
					A=new Agency(), AT=new AgencyType(), D=new Department()
				}
			);

		private string _id;
		private string _type;

		public GetAgenciesFromDepartmentAndTypeRequest(SQLiteConnection connection, string id, string agencyType) : base(connection) 
		{
			_id = id;
			_type = agencyType;
		}

		public override List<Agency> DoRequest() 
        {
			// The department id binds to the first ?. The type is wrapped in wildcards, so "hosp"
			// becomes "%hosp%" and matches any type containing it.
			var agencies = Connection.Query<Agency>(AGENCIES_BY_DEPARTMENT_ID, _id, "%"+_type+"%");
			return agencies;
        }
  }
}
