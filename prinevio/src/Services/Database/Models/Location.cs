/*
 * Row shape shared by the location queries. These constants serve both as the column mapping here
 * and as the aliases the postal-code query selects into, so they stay in step.
 */
using SQLite.Net.Attributes;

namespace prinevio.Sources.Services.Database.Models
{
	public class Location
	{
		public const string ID_COLUMN_NAME = "id";
		public const string NAME_COLUMN_NAME = "name";
		public const string TYPE_COLUMN_NAME = "type";
		/// <summary>
		/// Postcode is stored and read under the column "code".
		/// </summary>
		public const string POSTCODE_COLUMN_NAME = "code";

		[Column(ID_COLUMN_NAME)]
		public string Id { get; set; }
		[Column(NAME_COLUMN_NAME)]
		public string Name { get; set;}
		[Column(TYPE_COLUMN_NAME)]
		public string Type { get; set;}
		[Column(POSTCODE_COLUMN_NAME)]
		public string Postcode { get; set;}
	}
}
