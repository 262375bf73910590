/*
 * Holds one postal address as six separate strings set by the constructor; they stay settable and
 * nothing checks them.
 */
namespace SeldeTo.Core.Geodata.Services.Location.Model
{
	public class PostalAddress

	{
        /// <summary>
        /// All six parameters are strings, so arguments passed in the wrong order compile
        /// unnoticed.
        /// </summary>
        public PostalAddress(string country, string postalCode, string city, string street, string adminArea, string subAdminArea)
		{
			Country = country;
            PostalCode = postalCode;
            City = city;
            Street = street;
            AdminArea = adminArea;
            SubAdminArea = subAdminArea;
		}
            public string Country { get; set;}
            public string PostalCode { get; set;}
            public string City { get; set;}
            public string Street { get; set;}
            public string AdminArea { get; set;}
            public string SubAdminArea { get; set;}

    }
}
