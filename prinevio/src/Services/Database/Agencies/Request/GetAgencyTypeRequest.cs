/*
 * Lists the type rows stored for one agency id. The table and column names are written literally
 * in the query rather than taken from the model constants. An agency without types yields an empty
 * list.
 */
using prinevio.Sources.Services.Database.Models;
using prinevio.Sources.Services.Database.Request;
using SQLite.Net;
using System.Collections.Generic;

namespace prinevio.Sources.Services.Database.Agencies.Request
{
    public class GetAgencyTypeRequest : AbstractRequest<List<AgencyType>>
    {
        private string _agencyId;

        public GetAgencyTypeRequest(SQLiteConnection connection, string agencyId) : base(connection)
        {
            this._agencyId = agencyId;
        }

        public override List<AgencyType> DoRequest()
        {
            var agencyTypes = Connection.Query<AgencyType>("SELECT at.id, at.agency_id, at.type FROM AgencyType at WHERE at.agency_id = ?", _agencyId);

            return agencyTypes;
        }
    }
}
