/*
 * Registers the geodata services with an Autofac container, choosing which groups to add by a
 * flags value whose composite members include the bits of what they build on. Load tests each
 * member with HasFlag, so a composite such as Geocoder matches only when all of its bits are set.
 * The default sets every defined bit, so all four groups register. The platform services are taken
 * as ready instances from CrossLocationService, while Autofac builds each of the other types once
 * per container.
 */
using System;
using Autofac;

using NormeZo.Database.Autofac;

using SeldeTo.Core.Geodata.Services.Location;
using SeldeTo.Core.Geodata.Services.Location.Geocoders;
using SeldeTo.Core.Geodata.Services.Location.Geolocators;
using SeldeTo.Core.Geodata.Services.Location.PositionProvider;
using SeldeTo.Core.Geodata.Services.GeographicalsData;
using SeldeTo.Core.Geodata.Services.GeographicalsDataRepository;

namespace SeldeTo.Core.Geodata.Autofac
{
  [Flags]
  public enum CrossGeodataModuleConfiguration
  {
    None,
    GeographicalDataRepository  = 1 << 1,
    /// <summary>
    /// Value 6 (2 | 4): it contains the repository bit, so choosing it also registers the database
    /// module and SQLite repository in Load.
    /// </summary>
    GeographicalData            = GeographicalDataRepository | 1 << 2,
    Geolocator                  = 1 << 3,
    /// <summary>
    /// Value 30 (2 | 4 | 8 | 16): it contains every defined bit, so it turns on all four blocks in
    /// Load.
    /// </summary>
    Geocoder                    = GeographicalData | Geolocator | 1 << 4,
  }

  public class CrossGeodataModule: Module
  {
    public CrossGeodataModuleConfiguration Config { get; set; } = CrossGeodataModuleConfiguration.Geocoder;

    public CrossGeodataModule ()
    {
    }

    protected override void Load (ContainerBuilder builder)
    {
      if (Config.HasFlag (CrossGeodataModuleConfiguration.GeographicalDataRepository))
      {
        builder.RegisterModule (new CrossDatabaseModule ());
        builder.RegisterType<SQLiteGeographicalDataRepository> ().As<IGeographicalDataRepository> ().SingleInstance ();
      }
      if(Config.HasFlag(CrossGeodataModuleConfiguration.GeographicalData))
        builder.RegisterType<GeographicalDataService> ().As<IGeographicalDataService> ().SingleInstance ();
      if(Config.HasFlag(CrossGeodataModuleConfiguration.Geolocator))
      {
        builder.RegisterType<DefaultPositionProvider> ().As<IPositionProvider> ().SingleInstance ();
        builder.RegisterInstance<IGeolocatorUtilsPlatformService>(CrossLocationService.GeolocatorUtilsPlatformService).As<IGeolocatorUtilsPlatformService>().SingleInstance();
        builder.RegisterType<GeolocatorService> ().As<IGeolocatorService> ().SingleInstance ();
      }
      if(Config.HasFlag(CrossGeodataModuleConfiguration.Geocoder))
      {
        builder.RegisterInstance<IGeocoderPlatformService>(CrossLocationService.GeocoderPlatformService).As<IGeocoderPlatformService>().SingleInstance();
        builder.RegisterType<GeocoderService> ().As<IGeocoderService> ().SingleInstance ();
      }
    }

  }
}
