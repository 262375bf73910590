/*
 * Treats two Locations as equal when id, name, type and postcode all match, with a hash that
 * agrees with that rule.
 */
using System.Collections.Generic;

namespace prinevio.Sources.Services.Database.Models
{
	public class LocationEqualityComparer : IEqualityComparer<Location>
	{
		public bool Equals(Location x, Location y)
		{
			return x.Id == y.Id &&
				x.Name == y.Name &&
				x.Type == y.Type &&
				x.Postcode == y.Postcode;
		}

		public int GetHashCode(Location location)
		{
			// Starts at 17 and folds in each field as hash*23+fieldHash. Null fields are skipped,
			// so two locations that are equal here always get the same hash.
			var hash = 17;
			if (location.Id != null)
				hash = hash * 23 + location.Id.GetHashCode(); 
			if (location.Name != null)
				hash = hash * 23 + location.Name.GetHashCode(); 
			if (location.Type != null)
				hash = hash * 23 + location.Type.GetHashCode(); 
			if (location.Postcode != null)
				hash = hash * 23 + location.Postcode.GetHashCode(); 
			return hash;
		}
	}
}
