/*
 * Declares a callback that takes the old and the new version. The type is fully qualified because,
 * inside SeldeTo.Core.Services, the name Version resolves to the SeldeTo.Core.Services.Version
 * namespace before any imported type.
 */
using NormeZo.Utils.Versions;

namespace SeldeTo.Core.Services.ApplicationUpdate.EventHandlers
{
    public delegate void VersionChangedEventHandler(NormeZo.Utils.Versions.Version oldVersion, NormeZo.Utils.Versions.Version newVersion);
}
