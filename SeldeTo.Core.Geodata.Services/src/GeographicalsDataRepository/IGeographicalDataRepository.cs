/*
 * Storage side of the geographical lookups: every department, and the region of a postal code as
 * text.
 */
using System.Collections.Generic;

namespace SeldeTo.Core.Geodata.Services.GeographicalsDataRepository
{
	public interface IGeographicalDataRepository
	{
		IEnumerable<Models.Impl.Department> GetAllDepartments();

		string GetRegionFromPostalCode(string postalCode);
	}
}
