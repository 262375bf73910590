/*
 * Static entry point that returns one shared, lazily created DeviceTempStorage through Current;
 * callers must still call Init on it before using it.
 */
using System;


using NormeZo.LoggerFacade;

namespace NormeZo.IO
{
  public static class CrossDeviceTempStorage
  {
    /// <summary>
    /// With PublicationOnly, concurrent first reads may each build an instance, but all receive the
    /// same stored one, so the Init state is shared.
    /// </summary>
    static Lazy<IDeviceTempStorage> Implementation = new Lazy<IDeviceTempStorage>(() => CreateInstance(), System.Threading.LazyThreadSafetyMode.PublicationOnly);

    /// <summary>
    /// Current SFileSystem instance to use
    /// </summary>
    public static IDeviceTempStorage Current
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

    public static IDeviceTempStorage CreateInstance()
    {
      return new DeviceTempStorage();
    }

    internal static Exception NotImplementedInReferenceAssembly()
    {
      return new NotImplementedException("This functionality is not implemented in the portable version of this assembly. You should reference the Nuget package from your main application project in order to reference the plateform-specific implementation");
    }
  }
}
