/*
 * Loads one agency by primary key and then fills its Types from the AgencyType rows that carry the
 * same agency id.
 */
using SQLite.Net;
using prinevio.Sources.Services.Database.Models;
using prinevio.Sources.Services.Database.Request;

namespace prinevio.Sources.Services.Database.Agencies.Request {
	using Agency = prinevio.Sources.Services.Database.Models.Agency;
	public class GetAgencyRequest : AbstractRequest<Agency> {

		private string _id;
   
		public GetAgencyRequest(SQLiteConnection connection, string id) : base(connection)
		{
			_id = id;
		}

		public override Agency DoRequest() 
        {
			// Trims the id before lookup and turns null into "", so " 42 " is found as "42".
			RequestUtils.NormalizeValue(ref _id);
			Agency agency = Connection.Find<Agency>(_id);
			SetAgencyTypes(agency);
			return agency;
        }

		private void SetAgencyTypes(Agency agency)
		{
			// Find yields null when no row matches, and then there is nothing to attach types to.
			if (agency == null)
				return;
			agency.Types = Connection.Query<AgencyType>(""
				+ "SELECT "
				+   "at.id, "
				+   "at.agency_id, "
				+   "at.type "
				+ "FROM AgencyType at "
				+ "WHERE at.agency_id = ?"
				, agency.Id
			);
		}

  }
}
