/*
 * Creates location request objects that all share the builder's SQLite connection. Callers run
 * them through the AbstractRequest they get back.
 */
using System.Collections.Generic;
using SQLite.Net;
using prinevio.Sources.Services.Database.Models;
using prinevio.Sources.Services.Database.Request;

namespace prinevio.Sources.Services.Database.Locations.Request
{
	public class LocationRequestBuilder : AbstractRequestBuilder
    {
		public LocationRequestBuilder(SQLiteConnection connection) : base(connection)
		{
		}

		/// <summary>
		/// By default there is no practical cap on results and names are matched with the
		/// START_WITH option.
		/// </summary>
		public AbstractRequest<List<Location>> GetLocationByNameRequest(string name, int maxResult = int.MaxValue, GetLocationByName.SearchOption searchOption = GetLocationByName.SearchOption.START_WITH)
		{
			return new GetLocationByName(Connection, name, maxResult, searchOption);
		}

		public AbstractRequest<List<Location>> GetLocationPostalCodeBeginningWithRequest(string postalCode, int maxResult = int.MaxValue)
		{
			return new GetLocationPostalCodeBeginningWith(Connection, postalCode, maxResult);
		}

		public AbstractRequest<int> CountLocation()
		{
			// The count request lives in the Agencies.Request namespace but is handed out here,
			// typed as returning an int.
			return new Agencies.Request.CountLocationRequest(Connection);
		}
  }
}
