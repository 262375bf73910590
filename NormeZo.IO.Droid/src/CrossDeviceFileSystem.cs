/*
 * Static entry point that hands out one shared DeviceFileSystem through Current, created lazily on
 * first access.
 */
using System;

namespace NormeZo.IO
{
  public static class CrossDeviceFileSystem
  {
    /// <summary>
    /// With PublicationOnly, racing threads may each run CreateInstance, but only the first
    /// finished instance is stored and returned to all of them.
    /// </summary>
    static Lazy<IDeviceFileSystem> Implementation = new Lazy<IDeviceFileSystem>(() => CreateInstance(), System.Threading.LazyThreadSafetyMode.PublicationOnly);

    /// <summary>
    /// Current SFileSystem instance to use
    /// </summary>
    public static IDeviceFileSystem Current
    {
      get
      {
        var ret = Implementation.Value;
        if (ret == null)
        {
          throw NotImplementedInReferenceAssembly();
        }
        return ret;
      }
    }

    public static IDeviceFileSystem CreateInstance()
    {
      return new DeviceFileSystem();
    }

    internal static Exception NotImplementedInReferenceAssembly()
    {
      return new NotImplementedException("This functionality is not implemented in the portable version of this assembly. You should reference the Nuget package from your main application project in order to reference the plateform-specific implementation");
    }
  }
}
