using NormeZo.Commons;
using NormeZo.Commons.Services.Impl;

namespace prinevio.Sources.Services.Storage
{
    // Make possible to have XF dependency injection based registration for platform implementations.
    // Wrap API/SPI style of PlatformService
    public class CrossTempStorageService : PlatformServiceProxy<ITempStorageService>
          {
              /// <summary>
              /// Re-exposes the proxy's Current typed as ITempStorageService so callers need not
              /// name the generic base.
              /// </summary>
              public static new ITempStorageService Current => PlatformServiceProxy<ITempStorageService>.Current;
          }
}
