/*
 * Turns a GPS position into one PostalAddress using Android's Geocoder. Up to five candidate
 * addresses are requested and folded into a single Address. Each field keeps the first non-null
 * value in list order, so later candidates only fill gaps. Any failure of the lookup is rethrown
 * as an IOException carrying only the original message.
 */
using System;
using System.Collections.Generic;

using System.Threading.Tasks;

using Android.Content;
using Android.Locations;

using Java.Util;

using SeldeTo.Core.Geodata.Services.Location.Model;

namespace SeldeTo.Core.Geodata.Services.Location.Geocoders
{
  public class GeocoderPlatformService: IGeocoderPlatformService
  {
    private const int MAX_ADDRESS_TO_READ = 5;

    public GeocoderPlatformService ()
    {
    }

    public async Task<PostalAddress> GetPostalAddressFromPosition(Plugin.Geolocator.Abstractions.Position gpsPosition)
    {
      Geocoder geocoder = new Geocoder (Plugin.CurrentActivity.CrossCurrentActivity.Current.Activity);
      IList<Address> addressList = null;
      try
      {
        addressList = await geocoder.GetFromLocationAsync (gpsPosition.Latitude, gpsPosition.Longitude, MAX_ADDRESS_TO_READ);
      }
      catch(Exception e)
      {
        // Only the message survives; the original exception type and stack trace are not attached.
        throw new System.IO.IOException (e.Message);
      }
      // If the geocoder returns null instead of a list, the conversion treats it like an empty list.
      var address = ConvertIntoSinglePostalAddress (addressList);
      return address;
    }

    private PostalAddress ConvertIntoSinglePostalAddress(IList<Address> addressList)
    {
      // This fallback is used only when the list is null or empty; its fields are unset, so the
      // result then holds nulls and a street of one space.
      Address completedAddress = new Address (Locale.France);
      if (addressList != null && addressList.Count > 0)
      {
        if (addressList [0] != null)
          completedAddress = addressList [0];
        foreach (Address adr in addressList)
        {
          completedAddress = MergeContent (completedAddress, adr);
        }
      }
      
      return new PostalAddress (countryName                :completedAddress.CountryName, 
                                postalCode                 :completedAddress.PostalCode, 
                                locality                   :completedAddress.Locality, 
                                streetWithNumber           :completedAddress.SubThoroughfare + " " + completedAddress.Thoroughfare, 
                                firstAdministrativeArea    :completedAddress.AdminArea, 
                                secondAdministrativeArea   :completedAddress.SubAdminArea);
    }

    private Address MergeContent (Address currentObject, Address newObject)
    {
      currentObject.CountryName       = GetNotNullStringOrTheOlder (currentObject.CountryName, newObject.CountryName);
      currentObject.PostalCode        = GetNotNullStringOrTheOlder (currentObject.PostalCode, newObject.PostalCode);
      currentObject.Locality          = GetNotNullStringOrTheOlder (currentObject.Locality, newObject.Locality);
      currentObject.SubThoroughfare   = GetNotNullStringOrTheOlder (currentObject.SubThoroughfare, newObject.SubThoroughfare);
      currentObject.Thoroughfare      = GetNotNullStringOrTheOlder (currentObject.Thoroughfare, newObject.Thoroughfare);
      currentObject.AdminArea         = GetNotNullStringOrTheOlder (currentObject.AdminArea, newObject.AdminArea);
      currentObject.SubAdminArea      = GetNotNullStringOrTheOlder (currentObject.SubAdminArea, newObject.SubAdminArea);
      return currentObject;
    }

    private String GetNotNullStringOrTheOlder (String currentString, String newString)
    {
      // Example: (null, "Lyon") gives "Lyon", ("Paris", "Lyon") keeps "Paris", and (null, null)
      // stays null.
      return (currentString == null && newString != null) ? newString : currentString;
    }

  }
}
